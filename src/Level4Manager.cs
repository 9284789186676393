/*
 * When the level starts, reads saved choices from PlayerPrefs, then shows or hides the rival bus,
 * the health display and the avatar icons to match; it does nothing per frame.
 */
using UnityEngine;

public class Level4Manager : MonoBehaviour {

    public GameObject OpponentBus;
    public GameObject HealthCanvas;
    public GameObject[] PlayerIcon;
    public GameObject[] OpponentIcon;
    // Start is called before the first frame update
    void Start() {

        // Mode 1 hides the rival bus and shows health, while any other mode, including an unset
        // key (read as 0), only hides health.
        if (PlayerPrefs.GetInt ("ModeSelected") == 1) {
            OpponentBus.SetActive (false);
            HealthCanvas.SetActive (true);
        } else {
            HealthCanvas.SetActive (false);
        }

        int SelectedAvatar = PlayerPrefs.GetInt ("AvatarSelected");
        // Avatars are numbered 1 to 5 and avatar i lights icon i - 1, so 3 shows only
        // PlayerIcon[2].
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

    // Update is called once per frame
    void Update() {

    }
}
