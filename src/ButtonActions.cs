/*
 * Menu button handlers that route each scene change through the Loading scene after setting the
 * static Loading.LevelName. The mode buttons record ModeSelected (1 single-player, 2 multiplayer),
 * which bus selection and the levels read later, and most handlers first show an interstitial
 * through GameConfigs.instance. The three difficulty buttons charge 500, 1000 or 2500 coins and
 * store MultiMode 1 to 3 before bus selection; with too few coins they pop up AlertText and shrink
 * it again after 3 seconds. BusSelNext and BusSelPrev slide the Buses row in 1000-unit steps
 * between local x 0 and -5000, one position per bus.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonActions : MonoBehaviour
{

    void Start()
    {
    }

    public void Home()
    {
        
        // GameConfigs.instance is set in GameConfigs.Awake on an object kept across scenes; if no
        // such object exists, this call throws a NullReferenceException.
        GameConfigs.instance.ShowAd();
        Loading.LevelName = "Menu";
        SceneManager.LoadScene("Loading");
    }

    public void Store()
    {
        GameConfigs.instance.ShowAd();
        Loading.LevelName = "Store";
        SceneManager.LoadScene("Loading");
    }
    
    public void SinglePlayer()
    {
        GameConfigs.instance.ShowAd();
        // With ModeSelected 1, bus selection loads gameplay after 1 second and Level1Manager hides
        // the opponent bus.
        PlayerPrefs.SetInt("ModeSelected", 1);
        Loading.LevelName = "BusSelection";
        SceneManager.LoadScene("Loading");
    }

    public void Multiplayer()
    {
        GameConfigs.instance.ShowAd();
        // With ModeSelected 2, bus selection waits 5 seconds with the multiplayer panel and the
        // level keeps its opponent bus.
        PlayerPrefs.SetInt("ModeSelected", 2);
        Loading.LevelName = "MultiplayerSelectGame";
        SceneManager.LoadScene("Loading");
    }

    public void EasyMode()
    {
        // The test is inclusive: a balance of exactly 500 passes and drops to 0, and 1200 becomes
        // 700 with MultiMode set to 1.
        if (PlayerPrefs.GetInt("TotalCoins") >= 500)
        {
            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - 500);
            PlayerPrefs.SetInt("MultiMode", 1);
            Loading.LevelName = "BusSelection";
            SceneManager.LoadScene("Loading");
        }
        else
        {
            // AlertText is looked up by name in the open scene and scaled from 0 to 1 over 0.1
            // seconds; AlertTextGo reverses this.
            GameObject alert = GameObject.Find("AlertText");
            iTween.ScaleTo(alert, iTween.Hash(
             "x", 1, "y", 1,
             "time", .1f,
             "islocal", true,
             "easetype", iTween.EaseType.linear));
            // Each failed tap schedules its own hide call, so repeated taps close it 3 seconds
            // after the first.
            Invoke("AlertTextGo", 3f);
        }
       
    }

    public void MediumMode()
    {
        // Same rule at 1000 coins: 2500 becomes 1500 with MultiMode 2.
        if (PlayerPrefs.GetInt("TotalCoins") >= 1000)
        {
            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - 1000);
            PlayerPrefs.SetInt("MultiMode", 2);
            Loading.LevelName = "BusSelection";
            SceneManager.LoadScene("Loading");
        }
        else
        {
            GameObject alert = GameObject.Find("AlertText");
            iTween.ScaleTo(alert, iTween.Hash(
             "x", 1, "y", 1,
             "time", .1f,
             "islocal", true,
             "easetype", iTween.EaseType.linear));
            Invoke("AlertTextGo", 3f);
        }
        
    }

    public void HardMode()
    {
        // Same rule at 2500 coins: exactly 2500 becomes 0 with MultiMode 3.
        if (PlayerPrefs.GetInt("TotalCoins") >= 2500)
        {
            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - 2500);
            PlayerPrefs.SetInt("MultiMode", 3);
            Loading.LevelName = "BusSelection";
            SceneManager.LoadScene("Loading");
        }
        else
        {
            GameObject alert = GameObject.Find("AlertText");
            iTween.ScaleTo(alert, iTween.Hash(
                "x", 1, "y", 1,
                "time", .1f,
                "islocal", true,
                "easetype", iTween.EaseType.linear));
            Invoke("AlertTextGo", 3f);
        }
         
    }

    void AlertTextGo()
    {
        GameObject alert = GameObject.Find("AlertText");
        // Scaling to 0 hides the text without deactivating it, so GameObject.Find, which only
        // finds active objects, can still locate it next time.
        iTween.ScaleTo(alert, iTween.Hash(
          "x", 0, "y", 0,
          "time", .1f,
          "islocal", true,
          "easetype", iTween.EaseType.linear));
    }

    //Bus carousel buttons

    public void BusSelNext()
    {
        GameObject allObjs = GameObject.Find("Buses");

        // The positions are compared exactly, so a tap counts only while the row rests on a step.
        // During the 0.1-second tween no branch matches and the tap does nothing, and at -5000,
        // the last bus, Next does nothing.
        if (allObjs.transform.localPosition.x == 0f)
        {
            iTween.MoveTo(allObjs, iTween.Hash(
             "x", -1000,
             "islocal", true,
             "time", .1f,
             "easetype", iTween.EaseType.linear));
        }

        else if (allObjs.transform.localPosition.x == -1000f)
        {
            iTween.MoveTo(allObjs, iTween.Hash(
             "x", -2000,
             "islocal", true,
             "time", .1f,
             "easetype", iTween.EaseType.linear));
        }

        else if (allObjs.transform.localPosition.x == -2000f)
        {
            iTween.MoveTo(allObjs, iTween.Hash(
             "x", -3000,
             "islocal", true,
             "time", .1f,
             "easetype", iTween.EaseType.linear));
        }

        else if (allObjs.transform.localPosition.x == -3000f)
        {
            iTween.MoveTo(allObjs, iTween.Hash(
             "x", -4000,
             "islocal", true,
             "time", .1f,
             "easetype", iTween.EaseType.linear));
        }

        else if (allObjs.transform.localPosition.x == -4000f)
        {
            iTween.MoveTo(allObjs, iTween.Hash(
             "x", -5000,
             "islocal", true,
             "time", .1f,
             "easetype", iTween.EaseType.linear));
        }

    }
    /// <summary>
    /// Mirror of BusSelNext, moving one step back toward 0; at x 0, the first bus, no branch
    /// matches.
    /// </summary>
    public void BusSelPrev()
    {
        GameObject allObjs = GameObject.Find("Buses");

        if (allObjs.transform.localPosition.x == -1000f)
        {
            iTween.MoveTo(allObjs, iTween.Hash(
             "x", 0,
             "islocal", true,
             "time", .1f,
             "easetype", iTween.EaseType.linear));
        }

        else if (allObjs.transform.localPosition.x == -2000f)
        {
            iTween.MoveTo(allObjs, iTween.Hash(
             "x", -1000,
             "islocal", true,
             "time", .1f,
             "easetype", iTween.EaseType.linear));
        }

        else if (allObjs.transform.localPosition.x == -3000f)
        {
            iTween.MoveTo(allObjs, iTween.Hash(
             "x", -2000,
             "islocal", true,
             "time", .1f,
             "easetype", iTween.EaseType.linear));
        }

        else if (allObjs.transform.localPosition.x == -4000f)
        {
            iTween.MoveTo(allObjs, iTween.Hash(
             "x", -3000,
             "islocal", true,
             "time", .1f,
             "easetype", iTween.EaseType.linear));
        }

        else if (allObjs.transform.localPosition.x == -5000f)
        {
            iTween.MoveTo(allObjs, iTween.Hash(
             "x", -4000,
             "islocal", true,
             "time", .1f,
             "easetype", iTween.EaseType.linear));
        }

    }



}
