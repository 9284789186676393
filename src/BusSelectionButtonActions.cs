/*
 * Handles taps on the six bus buttons in the bus selection scene. Each button saves its choice as
 * SelectedBus, bus 1 always and buses 2 to 6 only when their unlock flag is 1. It then schedules
 * GoToGamePlay after 1 second in single-player (ModeSelected 1) or after 5 seconds otherwise,
 * showing MultiplayerCanvas during the wait. GoToGamePlay shows an interstitial, picks one of six
 * levels at random and passes its name to the Loading scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BusSelectionButtonActions : MonoBehaviour
{
    /// <summary>
    /// Hidden at Start so the panel appears only once a bus has been picked in multiplayer.
    /// </summary>
    public GameObject MultiplayerCanvas;

    // Use this for initialization
    void Start()
    {
        MultiplayerCanvas.SetActive(false);
    }

    //Buses To Utilize
    public void Bus1()
    {
        Debug.Log("Bus1");

        // Bus 1 has no unlock check. Any ModeSelected other than 1, including an unset key that
        // reads 0, takes the 5-second path with the canvas shown.
        PlayerPrefs.SetInt("SelectedBus", 1);
        if (PlayerPrefs.GetInt("ModeSelected") == 1)
        {
            Invoke("GoToGamePlay", 1f);
        }
        else
        {
            Invoke("GoToGamePlay", 5f);
            MultiPlayerLoad();
        }
    }

    public void Bus2()
    {
        // An unset flag reads 0, so a locked bus ignores the tap; the flag is set by a coin
        // purchase in CheckBusLocks or by the unlock-all product in AndroidInApps.
        if (PlayerPrefs.GetInt("Bus2Unlocked") == 1)
        {
            Debug.Log("Bus2");

            PlayerPrefs.SetInt("SelectedBus", 2);

            if (PlayerPrefs.GetInt("ModeSelected") == 1)
            {
                Invoke("GoToGamePlay", 1f);
            }
            else
            {
                Invoke("GoToGamePlay", 5f);
                MultiPlayerLoad();
            }

        }
    }

    public void Bus3()
    {
        if (PlayerPrefs.GetInt("Bus3Unlocked") == 1)
        {
            Debug.Log("Bus3");

            PlayerPrefs.SetInt("SelectedBus", 3);
            if (PlayerPrefs.GetInt("ModeSelected") == 1)
            {
                Invoke("GoToGamePlay", 1f);
            }
            else
            {
                Invoke("GoToGamePlay", 5f);
                MultiPlayerLoad();
            }
        }

    }

    public void Bus4()
    {
        if (PlayerPrefs.GetInt("Bus4Unlocked") == 1)
        {
            Debug.Log("Bus4");
            PlayerPrefs.SetInt("SelectedBus", 4);
            if (PlayerPrefs.GetInt("ModeSelected") == 1)
            {
                Invoke("GoToGamePlay", 1f);
            }
            else
            {
                Invoke("GoToGamePlay", 5f);
                MultiPlayerLoad();
            }
        }

    }

    public void Bus5()
    {
        if (PlayerPrefs.GetInt("Bus5Unlocked") == 1)
        {
            Debug.Log("Bus5");

            PlayerPrefs.SetInt("SelectedBus", 5);
            if (PlayerPrefs.GetInt("ModeSelected") == 1)
            {
                Invoke("GoToGamePlay", 1f);
            }
            else
            {
                Invoke("GoToGamePlay", 5f);
                MultiPlayerLoad();
            }
        }

    }

    public void Bus6()
    {
        if (PlayerPrefs.GetInt("Bus6Unlocked") == 1)
        {
            Debug.Log("Bus6");

            PlayerPrefs.SetInt("SelectedBus", 6);
            if (PlayerPrefs.GetInt("ModeSelected") == 1)
            {
                Invoke("GoToGamePlay", 1f);
            }
            else
            {
                Invoke("GoToGamePlay", 5f);
                MultiPlayerLoad();
            }
        }

    }


    //Go To Gameplay Scene
    void GoToGamePlay()
    {
        // The interstitial is requested before the scene change; GameConfigs skips it when no ad
        // is ready or ads were bought off.
        GameConfigs.instance.ShowAd();
        // Integer Random.Range excludes its upper bound, so the draw is 1 to 6, each value picking
        // Level_01 to Level_06 with equal chance.
        int randomValue = Random.Range(1, 7);
        if (randomValue == 7)
            randomValue = 1;
        switch (randomValue)
        {
            case 1:

                // The Loading scene reads the static Loading.LevelName to know what to open next,
                // so it must be set before LoadScene.
                Loading.LevelName = "Level_01";
                SceneManager.LoadScene("Loading");

                break;

            case 2:

                Loading.LevelName = "Level_02";
                SceneManager.LoadScene("Loading");

                break;

            case 3:

                Loading.LevelName = "Level_03";
                SceneManager.LoadScene("Loading");

                break;

            case 4:

                Loading.LevelName = "Level_04";
                SceneManager.LoadScene("Loading");

                break;

            case 5:

                Loading.LevelName = "Level_05";
                SceneManager.LoadScene("Loading");

                break;

            case 6:

                Loading.LevelName = "Level_06";
                SceneManager.LoadScene("Loading");

                break;

            default:

                Loading.LevelName = "Level_01";
                SceneManager.LoadScene("Loading");

                break;

        }
    }

    void MultiPlayerLoad()
    {
        // Only shows the panel; the level load already scheduled by the caller still fires after 5
        // seconds.
        MultiplayerCanvas.SetActive(true);
    }


}
