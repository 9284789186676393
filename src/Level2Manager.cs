/*
 * Stages a level: AI vehicles are hidden at start and then revealed one by one on timers, and the
 * player's saved choices decide what else is shown. The mode choice picks between the opponent bus
 * and the health display, and the avatar choices pick which player and opponent icons are visible.
 */
using UnityEngine;

public class Level2Manager : MonoBehaviour
{

    public GameObject[] AIVehicles;
    public GameObject OpponentBus;
    public GameObject HealthCanvas;
    public GameObject[] PlayerIcon;
    public GameObject[] OpponentIcon;
    // Start is called before the first frame update
    void Start()
    {
        // Hide every AI vehicle first, so each one appears only when its timed call fires.
        for(int i=0; i < AIVehicles.Length; i++)
        {
            AIVehicles[i].SetActive(false);
        }
        // Invoke looks the method up by its name string and waits the given seconds after Start;
        // for example, the ninth vehicle appears at 25 seconds. Renaming a method silently stops
        // its vehicle from appearing.
        Invoke("OnVehicle1", 1f);
        Invoke("OnVehicle2", 5f);
        Invoke("OnVehicle3", 7f);
        Invoke("OnVehicle4", 10f);
        Invoke("OnVehicle5", 13f);
        Invoke("OnVehicle6", 15f);
        Invoke("OnVehicle7", 20f);
        Invoke("OnVehicle8", 22f);
        Invoke("OnVehicle9", 25f);

        // A mode of 1 hides the opponent bus and shows the health canvas. Any other value,
        // including 0 when the key was never saved, leaves the bus untouched and hides the canvas.
        if (PlayerPrefs.GetInt("ModeSelected") == 1)
        {
            OpponentBus.SetActive(false);
            HealthCanvas.SetActive(true);
        }
        else
        {
            HealthCanvas.SetActive(false);
        }


        int _selectedAvatar = PlayerPrefs.GetInt("AvatarSelected");

        // Avatar ids run from 1 and map to PlayerIcon[id - 1], so the array needs at least five
        // entries. An id outside 1–5 hides all five icons.
        for(int i=1; i <= 5; i++)
        {
            if(i == _selectedAvatar)
            {
                PlayerIcon[i - 1].SetActive(true);

            }
            else
            {
                PlayerIcon[i - 1].SetActive(false);
            }
        }

        int _opponentAvatarId = PlayerPrefs.GetInt("OpponentAvatar");

        // Uses the same 1-based mapping as the player icons, applied to OpponentIcon.
        for(int i=1; i <= 5; i++)
        {
            if(i == _opponentAvatarId)
            {
                OpponentIcon[i - 1].SetActive(true);
            }
            else
            {
                OpponentIcon[i - 1].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Each OnVehicleN call reveals AIVehicles[N - 1], so the array needs at least nine entries.
    /// </summary>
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
