/*
 * Keeps one object across scene loads and serves interstitial ads to the other scripts. On Start
 * it requests an interstitial after 0.5 seconds and leaves the splash after 2 seconds, going to
 * Menu or to PreMenu when no AvatarSelected key exists yet. Ads are skipped whenever NoAdsBuy is
 * 1, and after each shown ad the next one is requested 0.3 seconds later.
 */
using UnityEngine;
using Prime31;
using UnityEngine.SceneManagement;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.UI;

public class GameConfigs : MonoBehaviour {

    /// <summary>
    /// Assigned in Awake so scripts in later scenes can call ShowAd.
    /// </summary>
    public static GameConfigs instance;

    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(this.gameObject);
    }


    // Use this for initialization
    void Start()
    {
        Invoke("RequestAdmob", 0.5f);
        Invoke("LoadMenu", 2f);
    }

    public void Share()
    {
        ShareScript.instance.OnAndroidTextSharingClick();
    }

    public void ShowMoreGames()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
    }


    void LoadMenu()
    {
        if (PlayerPrefs.HasKey("AvatarSelected"))
        {
            SceneManager.LoadScene("Menu");
        }
        else
        {
            SceneManager.LoadScene("PreMenu");
        }
    }

    void RequestAdmob()
    {
        if (PlayerPrefs.GetInt("NoAdsBuy") != 1)
        {
            AdMobAndroid.requestInterstital("YOUR_ADMOB_INTERSTITIAL_ID");
        }
    }

    public void ShowAd()
    {
        if (PlayerPrefs.GetInt("NoAdsBuy") != 1)
        {
            if (AdMobAndroid.isInterstitalReady())
            {
                AdMobAndroid.displayInterstital();
                Invoke("RequestAdmob", 0.3f);
            }
        }
    }

    public void ShowUnityAd()
    {
        UnityEngine.Advertisements.Advertisement.Show(null, null);
    }

}
