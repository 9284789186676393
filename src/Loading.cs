using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Loading : MonoBehaviour {

    /// <summary>
    /// Static, so it survives scene loads; it is never cleared, and empty means Menu.
    /// </summary>
    public static string LevelName = string.Empty;
    // Start is called before the first frame update
    void Start() {

        if (LevelName == string.Empty) {
            SceneManager.LoadScene ("Menu");
}
else {
            SceneManager.LoadScene (LevelName);
        }

    }

    // Update is called once per frame
    void Update() {

    }
}
