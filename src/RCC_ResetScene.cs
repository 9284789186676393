using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Resets scene with "R" key.
/// </summary>
public class RCC_ResetScene : MonoBehaviour {

    private void Update () {

        // Fires once on key release, reloading the active scene by build index.
        if (Input.GetKeyUp (KeyCode.R))
        SceneManager.LoadScene (SceneManager.GetActiveScene ().buildIndex);

    }

}
