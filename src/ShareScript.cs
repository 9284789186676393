/*
 * Shares a line of text from an Android phone through Unity's Java bridge. Awake publishes the
 * script as the static instance so other screens' buttons can reach it, and
 * OnAndroidTextSharingClick builds a send intent and starts it from Unity's current activity.
 */
using UnityEngine;

public class ShareScript : MonoBehaviour {

    /// <summary>
    /// Points at the most recently woken ShareScript; it stays null until one has woken.
    /// </summary>
    public static ShareScript instance;

    void Awake()
    {
        instance = this;
    }

    // Opens the phone's share sheet (ACTION_SEND, text/plain) with a line and the game's store page.
    public void OnAndroidTextSharingClick()
    {
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        // Each of these builder calls returns the intent itself; the result is dropped because
        // intentObject already holds it.
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
        intentObject.Call<AndroidJavaObject>("setType", "text/plain");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), "Race me in this bus racing game: https://play.google.com/store/apps/details?id=com.bus.racing.game");

        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("startActivity", intentObject);
    }

}
