/*
 * Sets up a race level. It hides all AI vehicles and then switches them on one by one on a fixed
 * schedule. In single-player it hides the opponent bus and shows the health display. It shows the
 * icons of the player and opponent avatars. AIVehicles needs at least nine entries and each icon
 * array at least five, or the indexing throws.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using GoogleMobileAds.Api;

public class Level1Manager : MonoBehaviour
{

    public GameObject[] AIVehicles;

    public GameObject OpponentBus;
    public GameObject HealthCanvas;

    public GameObject[] PlayerIcon;
    public GameObject[] OpponentIcon;


    void Start()
    {
        for (int i = 0; i < AIVehicles.Length; i++)
        {
            AIVehicles[i].SetActive(false);
        }

        // Vehicles appear at 1, 5, 7, 10, 13, 15, 20, 22 and 25 seconds, one per AIVehicles index
        // 0 to 8.
        Invoke("OnVehicle1", 1f);

        Invoke("OnVehicle2", 5f);

        Invoke("OnVehicle3", 7f);

        Invoke("OnVehicle4", 10f);

        Invoke("OnVehicle5", 13f);

        Invoke("OnVehicle6", 15f);

        Invoke("OnVehicle7", 20f);

        Invoke("OnVehicle8", 22f);

        Invoke("OnVehicle9", 25f);

        // Any other value, including multiplayer's 2, keeps the opponent bus and hides health.
        if (PlayerPrefs.GetInt("ModeSelected") == 1)
        {
            OpponentBus.SetActive(false);
            HealthCanvas.SetActive(true);
        }
        else
        {
            HealthCanvas.SetActive(false);

        }

        // Avatar ids 1 to 5 map to icon index id − 1, so avatar 3 shows PlayerIcon[2] and hides
        // the rest; an unset key reads 0 and hides all five.
        int SelectedAvatar = PlayerPrefs.GetInt("AvatarSelected");
        //now we need to get icon of that selected avatar
        for (int i = 1; i <= 5; i++)
        {
            if (i == SelectedAvatar)
            {
                PlayerIcon[i - 1].SetActive(true);
            }
            else
            {
                PlayerIcon[i - 1].SetActive(false);
            }
        }

        int OpponentAvatar = PlayerPrefs.GetInt("OpponentAvatar");
        // The opponent icons follow the same mapping, driven by OpponentAvatar.
        for (int i = 1; i <= 5; i++)
        {
            if (i == OpponentAvatar)
            {
                OpponentIcon[i - 1].SetActive(true);
            }
            else
            {
                OpponentIcon[i - 1].SetActive(false);
            }
        }


    }

    void OnVehicle1()
    {
        AIVehicles[0].SetActive(true);
    }

    void OnVehicle2()
    {
        AIVehicles[1].SetActive(true);
    }

    void OnVehicle3()
    {
        AIVehicles[2].SetActive(true);
    }

    void OnVehicle4()
    {
        AIVehicles[3].SetActive(true);
    }

    void OnVehicle5()
    {
        AIVehicles[4].SetActive(true);
    }

    void OnVehicle6()
    {
        AIVehicles[5].SetActive(true);
    }

    void OnVehicle7()
    {
        AIVehicles[6].SetActive(true);
    }

    void OnVehicle8()
    {
        AIVehicles[7].SetActive(true);
    }

    void OnVehicle9()
    {
        AIVehicles[8].SetActive(true);
    }





}
