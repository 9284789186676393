/*
 * Handles the first screen, where the player enters a name and picks one of five avatars. Picking
 * an avatar moves the arrow and stores its number in "AvatarSelected". DoneBtn saves the name and
 * loads "Menu". MultiplayerLoading later reads both keys.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

[System.Serializable]
public class PreMenu : MonoBehaviour {

    public InputField PlayerName;
    public GameObject AlertText;
    public GameObject SelectArrow;

    void Start () {
        // Caps the name at 12 characters.
        PlayerName.characterLimit = 12;

        AlertText.SetActive (false);

        // Resets the choice every time this scene starts, so pressing Done without picking still
        // leaves avatar 1 stored.
        PlayerPrefs.SetInt ("AvatarSelected", 1);
	}

    public void DoneBtn () {
       
        // Only a completely empty field is rejected, so a name made only of spaces is accepted.
        if (PlayerName.text == string.Empty) {
            AlertText.SetActive(true);
        } else {
            AlertText.SetActive(false);
            PlayerPrefs.SetString("PlayerName", PlayerName.text);
            SceneManager.LoadScene("Menu");
        }
    }

    public void Avatar1 () {

        // The 0.01 s move acts as a jump. The arrow's local x values for avatars 1 to 5 are -340,
        // -155, 0, 170 and 335.
        iTween.MoveTo (SelectArrow, iTween.Hash ("x", -340, "islocal", true, "time", 0.01f, "easetype", iTween.EaseType.linear));

        PlayerPrefs.SetInt ("AvatarSelected", 1);

    }

    public void Avatar2 () {

        iTween.MoveTo (SelectArrow, iTween.Hash ("x", -155, "islocal", true, "time", 0.01f, "easetype", iTween.EaseType.linear));

        PlayerPrefs.SetInt ("AvatarSelected", 2);

    }

    public void Avatar3 () {

        iTween.MoveTo (SelectArrow, iTween.Hash ("x", 0, "islocal", true, "time", 0.01f, "easetype", iTween.EaseType.linear));

        PlayerPrefs.SetInt ("AvatarSelected", 3);
    }

    public void Avatar4 () {

        iTween.MoveTo (SelectArrow, iTween.Hash ("x", 170, "islocal", true, "time", 0.01f, "easetype", iTween.EaseType.linear));

        PlayerPrefs.SetInt ("AvatarSelected", 4);
    }

    public void Avatar5 () {

        iTween.MoveTo (SelectArrow, iTween.Hash ("x", 335, "islocal", true, "time", 0.01f, "easetype", iTween.EaseType.linear));

        PlayerPrefs.SetInt ("AvatarSelected", 5);
    }

}
