/*
 * Gives an opponent bus a random look and a random top speed when it spawns. One of three body
 * objects is made active, and maxspeed on the RCC_CarControllerV3 on the same GameObject gets a
 * random value.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

[System.Serializable]
public class OpponentBusSelect : MonoBehaviour {

    public GameObject Bus1;
    public GameObject Bus2;
    public GameObject Bus3;

    int OpponentSpeed;

    void Start () {
        
        // The upper bound is exclusive, so the result is 1 to 3.
        int Num = Random.Range (1, 4);

        // The speed is 30 to 99.
        OpponentSpeed = Random.Range (30, 100);
        Debug.Log ("OpponentSpeed=" + OpponentSpeed);
        gameObject.GetComponent<RCC_CarControllerV3> ().maxspeed = OpponentSpeed;

        if (Num == 1) {
            Bus1.SetActive (true);
            Bus2.SetActive (false);
            Bus3.SetActive (false);
        } else if (Num == 2) {
            Bus1.SetActive (false);
            Bus2.SetActive (true);
            Bus3.SetActive (false);
        } else if (Num == 3) {
            Bus1.SetActive (false);
            Bus2.SetActive (false);
            Bus3.SetActive (true);
        }else{
            Bus1.SetActive (true);
            Bus2.SetActive (false);
            Bus3.SetActive (false);
        }
	}

    //Update
    void Update () {
		
	}


}
