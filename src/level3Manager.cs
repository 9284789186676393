/*
 * Starts a level with all AI vehicles hidden and then reveals them one at a time on a fixed
 * timetable. It also sets up the mode-dependent HUD and the avatar icons from PlayerPrefs, as
 * Level4Manager does.
 */
using UnityEngine;

public class level3Manager : MonoBehaviour {

    public GameObject[] AIVehicles;
    public GameObject OpponentBus;
    public GameObject HealthCanvas;
    public GameObject[] PlayerIcon;
    public GameObject[] OpponentIcon;

    // Start is called before the first frame update
    void Start() {

        // Hiding every vehicle first means each one appears only when its timed callback runs.
        for (int i = 0; i < AIVehicles.Length; i++) {
            AIVehicles[i].SetActive (false);
        }

        // Invoke finds methods by name string, so renaming an OnVehicle method without updating
        // its string stops that vehicle appearing. Delays count seconds from Start, so vehicle 3
        // appears at 7 s.
        Invoke ("OnVehicle1", 1f);
        Invoke ("OnVehicle2", 5f);
        Invoke ("OnVehicle3", 7f);
        Invoke ("OnVehicle4", 10f);
        Invoke ("OnVehicle5", 13f);
        Invoke ("OnVehicle6", 15f);
        Invoke ("OnVehicle7", 20f);
        Invoke ("OnVehicle8", 22f);
        Invoke ("OnVehicle9", 25f);

        if (PlayerPrefs.GetInt ("ModeSelected") == 1) {
            OpponentBus.SetActive (false);
            HealthCanvas.SetActive (true);
        } else {
            HealthCanvas.SetActive (false);
        }

        // Avatar numbers 1 to 5 map to icon indexes 0 to 4.
        int SelectedAvatar = PlayerPrefs.GetInt ("AvatarSelected");
        for (int i = 1; i <= 5; i++) {
            if (i == SelectedAvatar)
                PlayerIcon[i - 1].SetActive (true);
            else
                PlayerIcon[i - 1].SetActive (false);
        }

        int OpponentAvatar = PlayerPrefs.GetInt ("OpponentAvatar");
        for (int i = 1; i <= 5; i++) {
            if (i == OpponentAvatar)
                OpponentIcon[i - 1].SetActive (true);
            else
                OpponentIcon[i - 1].SetActive (false);
        }
    }

    /// <summary>
    /// Each callback activates a fixed index, so AIVehicles needs at least nine entries.
    /// </summary>
    void OnVehicle1() {
        AIVehicles[0].SetActive (true);
    }
    void OnVehicle2() {
        AIVehicles[1].SetActive (true);
    }
    void OnVehicle3() {
        AIVehicles[2].SetActive (true);
    }
    void OnVehicle4() {
        AIVehicles[3].SetActive (true);
    }
    void OnVehicle5() {
        AIVehicles[4].SetActive (true);
    }
    void OnVehicle6() {
        AIVehicles[5].SetActive (true);
    }
    void OnVehicle7() {
        AIVehicles[6].SetActive (true);
    }
    void OnVehicle8() {
        AIVehicles[7].SetActive (true);
    }
    void OnVehicle9() {
        AIVehicles[8].SetActive (true);
    }

}
