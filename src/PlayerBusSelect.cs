/*
 * Sets up the player's bus from the stored "SelectedBus" number, which is 1-based. It shows the
 * matching body and gives the RCC_CarControllerV3 on the same GameObject a random top speed from a
 * range set by that number.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class PlayerBusSelect : MonoBehaviour {

    public GameObject [] BusBody;

    void Start () {
        CheckBusSelection();
    }
    
    void CheckBusSelection() {
        // Hides every body first, so no body left enabled in the scene survives into play.
        for (int i = 0; i < BusBody.Length; i++) {
            BusBody[i].SetActive(false);
        }

        // Check and set default selected bus if not set
        if (!PlayerPrefs.HasKey("SelectedBus")) {
            // Writing the default here means later reads of "SelectedBus" also see 1.
            PlayerPrefs.SetInt("SelectedBus", 1);
        }

        int SelectedBus = PlayerPrefs.GetInt("SelectedBus");

        // Activate the selected bus and deactivate others
        for (int i = 0; i < BusBody.Length; i++) {
            // Body i matches bus number i + 1. A stored number larger than BusBody.Length leaves
            // every body hidden, but the default speed case still applies.
            if (i + 1 == SelectedBus) {
                BusBody[i].SetActive(true);
            } else {
                BusBody[i].SetActive(false);
            }
        }

        // Set max speed based on the selected bus
        switch (SelectedBus) {
            case 1:
                // Random.Range upper bounds are exclusive here, so this gives 50 to 69. Bus 6, for
                // example, gets 95 to 104.
                gameObject.GetComponent<RCC_CarControllerV3>().maxspeed = Random.Range(50, 70);
                break;
            case 2:
                gameObject.GetComponent<RCC_CarControllerV3>().maxspeed = Random.Range(70, 80);
                break;
            case 3:
                gameObject.GetComponent<RCC_CarControllerV3>().maxspeed = Random.Range(80, 90);
                break;
            case 4:
                gameObject.GetComponent<RCC_CarControllerV3>().maxspeed = Random.Range(80, 95);
                break;
            case 5:
                gameObject.GetComponent<RCC_CarControllerV3>().maxspeed = Random.Range(90, 100);
                break;
            case 6:
                gameObject.GetComponent<RCC_CarControllerV3>().maxspeed = Random.Range(95, 105);
                break;
            default:
                // Any number other than 1 to 6 gets 80 to 89.
                gameObject.GetComponent<RCC_CarControllerV3>().maxspeed = Random.Range(80, 90);
                break;
        }
    }
}
