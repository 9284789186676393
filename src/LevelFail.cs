/*
 * Sets the fail title by mode and routes each navigation button through an ad call, then to Menu
 * or Store through the Loading scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelFail : MonoBehaviour {

    public Text Title;
    void Start() {

        if (PlayerPrefs.GetInt ("ModeSelected") == 2) {
            Title.text = "RACE FAILED";
        } else {
            Title.text = "LEVEL FAILED";
        }
    }
    public void PlayAgain () {
        GameConfigs.instance.ShowAd ();
        Loading.LevelName = "Menu";
        SceneManager.LoadScene ("Loading");
    }
    public void MoreGames () {
        GameConfigs.instance.ShowMoreGames ();
        Debug.Log ("More");
    }

    public void Store () {
        GameConfigs.instance.ShowAd ();
        // Set before the load, so Loading's Start opens Store.
        Loading.LevelName = "Store";
        SceneManager.LoadScene ("Loading");
    }
}
