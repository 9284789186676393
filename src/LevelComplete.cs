/*
 * When the scene starts, sets the result title and reward text and adds the reward to the saved
 * TotalCoins. The buttons call GameConfigs, and PlayAgain also returns to Menu through the Loading
 * scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelComplete : MonoBehaviour {

    public Text PriceText;
    public Text EntryText;
    public Text Title;

    void Start() {

        // Mode 2 pays by MultiMode, where 1, 2 or 3 gives 1000, 2000 or 5000 coins; any other
        // value sets only the title and adds nothing.
        if (PlayerPrefs.GetInt ("ModeSelected") == 2) {
            Title.text = "RACE WON";
            if (PlayerPrefs.GetInt ("MultiMode") == 1) {
                PriceText.text = "1000";
                EntryText.text = "You Won 1000 Coins";
                PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins") + 1000);
        } else if (PlayerPrefs.GetInt ("MultiMode") == 2) {
                PriceText.text = "2000";
                EntryText.text = "You Won 2000 Coins";
                PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins") + 2000);
        } else if (PlayerPrefs.GetInt ("MultiMode") == 3) {
                PriceText.text = "5000";
                EntryText.text = "You Won 5000 Coins";
                PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins") + 5000);
            }

        } else {
            // Every mode other than 2, including an unset key, pays a flat 250.
            Title.text = "LEVEL COMPLETED";
            PriceText.text = "250";
            EntryText.text = "You Won 250 Coins";
            PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins") + 250);
        }

    }

    public void PlayAgain(){
        GameConfigs.instance.ShowAd();
        // Loading reads this static name in its Start, so it must be set before that scene loads.
        Loading.LevelName = "Menu";
        SceneManager.LoadScene ("Loading");
    }
    public void MoreGames () {
        GameConfigs.instance.ShowMoreGames ();
    }
    public void Share () {
        GameConfigs.instance.Share ();
    }
}
