/*
 * Acts on bodies that leave the play area. The player touching it loads the "LevelFail" scene, and
 * an opponent touching it is destroyed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class OutOfBoundsCheck : MonoBehaviour {

	void Start () {

    }

    void OnCollisionEnter(Collision Coll)
    {
        Debug.Log("collision entered=" + Coll.gameObject.tag);
        
        if (Coll.gameObject.tag == "Player")
	    {
	        Debug.Log("Level Fail");
	        SceneManager.LoadScene("LevelFail");
	    }


	    if (Coll.gameObject.tag == "opponent")
	    {
	        Destroy(Coll.gameObject);
	    }

    }

    /// <summary>
    /// This mirrors OnCollisionEnter, so the check works whether this collider is set up as a
    /// trigger or as a solid collider.
    /// </summary>
    void OnTriggerEnter(Collider Coll)
    {
        Debug.Log("Trigger entered=" + Coll.gameObject.tag);
        
        if (Coll.gameObject.tag == "Player")
	    {
	        Debug.Log("Level Fail");
	        SceneManager.LoadScene("LevelFail");
	    }


	    if (Coll.gameObject.tag == "opponent")
	    {
	        Destroy(Coll.gameObject);
	    }

    }
}
