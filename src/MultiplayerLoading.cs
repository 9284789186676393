/*
 * Shows the player's stored name and avatar on the multiplayer loading screen, then fakes a
 * matchmaking spin before settling on a random opponent. Start reads "PlayerName" and
 * "AvatarSelected" from PlayerPrefs (written by PreMenu) and schedules the animation by method
 * name with Invoke. Roll1 and Roll2 then move the opponent image strip up and back. SetOpponent
 * runs after both moves have finished, and it stores the chosen opponent avatar and name in
 * PlayerPrefs for later scenes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

[System.Serializable]
public class MultiplayerLoading : MonoBehaviour {

    public Text PlayerName;
    public Text OpponentName;
    /// <summary>
    /// Indexed from 0 for avatar numbers 1 to 5, so it needs at least five entries.
    /// </summary>
    public GameObject[] Avatar;
    public GameObject OpponentAvatarImages;



    private void Start () {
        PlayerName.text = PlayerPrefs.GetString ("PlayerName");

        int SelectedAvatar = PlayerPrefs.GetInt ("AvatarSelected");

        // Exactly one avatar stays active. If the stored value is outside 1 to 5, for example 0
        // when the key was never set, every avatar is hidden.
        for (int i =1; i <= 5; i++) {

            if (SelectedAvatar == i) {
                Avatar [i - 1].SetActive (true);
            } else {
                Avatar [i - 1].SetActive (false);
            }


        }

        // The timings chain together: Roll1 starts at 0.1 s and ends at 1.1 s, Roll2 runs from 1.1
        // s to 2.1 s, and SetOpponent fires at 2.2 s, after the strip has come back. Invoke looks
        // up these methods by name string, so renaming one breaks the call silently.
        Invoke ("Roll1", 0.1f);
        Invoke ("SetOpponent", 2.2f);

    }

    void Roll1 ()
    {
        iTween.MoveTo (OpponentAvatarImages, iTween.Hash ("y", 1200, "islocal", true, "time", 1f, "easetype", iTween.EaseType.linear));

        Invoke ("Roll2", 1.0f);
    }

    void Roll2 ()
    {
        iTween.MoveTo (OpponentAvatarImages, iTween.Hash ("y", 0, "islocal", true, "time", 1f, "easetype", iTween.EaseType.linear));

    }

    void SetOpponent ()
    {
        // The upper bound of the int overload is exclusive, so the result is 1 to 5.
        int OpponentSelect = Random.Range (1, 6);
        Debug.Log ("opponetnum=" + OpponentSelect);
        // Each avatar sits 300 local units further up the strip, at y = (n - 1) * 300. For
        // example, n = 3 snaps the strip to 600. A time of 0.01 makes this a jump rather than a
        // visible move.
        if (OpponentSelect == 1) {

            iTween.MoveTo (OpponentAvatarImages, iTween.Hash ("y", 0, "islocal", true, "time", 0.01f, "easetype", iTween.EaseType.linear));
            PlayerPrefs.SetInt ("OpponentAvatar", 1);
            
        } else if (OpponentSelect == 2) {

            iTween.MoveTo (OpponentAvatarImages, iTween.Hash ("y", 300, "islocal", true, "time", 0.01f, "easetype", iTween.EaseType.linear));
            PlayerPrefs.SetInt ("OpponentAvatar", 2);
            
        } else if (OpponentSelect == 3) {

            iTween.MoveTo (OpponentAvatarImages, iTween.Hash ("y", 600, "islocal", true, "time", 0.01f, "easetype", iTween.EaseType.linear));
            PlayerPrefs.SetInt ("OpponentAvatar", 3);
            
        } else if (OpponentSelect == 4) {

            iTween.MoveTo (OpponentAvatarImages, iTween.Hash ("y", 900, "islocal", true, "time", 0.01f, "easetype", iTween.EaseType.linear));
            PlayerPrefs.SetInt ("OpponentAvatar", 4);
            
        } else if (OpponentSelect == 5) {

            iTween.MoveTo (OpponentAvatarImages, iTween.Hash ("y", 1200, "islocal", true, "time", 0.01f, "easetype", iTween.EaseType.linear));
            PlayerPrefs.SetInt ("OpponentAvatar", 5);
            
        }else{

            iTween.MoveTo (OpponentAvatarImages, iTween.Hash ("y",0, "islocal", true, "time", 0.01f, "easetype", iTween.EaseType.linear));
            PlayerPrefs.SetInt ("OpponentAvatar", 1);

        }

        // This gives 1211 to 9998, so the name is always "Player" followed by four digits.
        int OpponentNameNo = Random.Range (1211, 9999);

        OpponentName.text = "Player"+OpponentNameNo.ToString ();
        PlayerPrefs.SetString ("OpponentName","Player"+ OpponentNameNo.ToString ());

    }


}
