/*
 * Ends the race at the finish: an object tagged Player loads LevelWin and one tagged opponent
 * loads LevelFail. Both collision and trigger callbacks are handled, so the finish works whether
 * or not its collider is marked as a trigger.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class CollisionScript : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    //Finish Rigidbody
    void OnCollisionEnter(Collision Coll)
    {
        Debug.Log("collision entered=" + Coll.gameObject.tag);
        if (Coll.gameObject.tag == "Player")
        {
            Debug.Log("Level Win");
            SceneManager.LoadScene("LevelWin");
        }
        if (Coll.gameObject.tag == "opponent")
        {
            Debug.Log("Level Fail");
            SceneManager.LoadScene("LevelFail");
        }
    }

    //Finish Trigger
    void OnTriggerEnter(Collider Coll)
    {
        Debug.Log("Trigger entered=" + Coll.gameObject.tag);
        if (Coll.gameObject.tag == "Player")
        {
            Debug.Log("Level Win");
            SceneManager.LoadScene("LevelWin");
        }
        if (Coll.gameObject.tag == "opponent")
        {
            Debug.Log("Level Fail");
            SceneManager.LoadScene("LevelFail");
        }
    }

}
