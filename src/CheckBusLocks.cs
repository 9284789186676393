/*
 * Shows which buses are unlocked in the shop and sells buses 2 to 6 for coins. Ownership lives in
 * the PlayerPrefs flags Bus2Unlocked to Bus6Unlocked (1 means owned), which bus selection reads
 * and the unlock-all purchase also sets. Each buy method deducts its price, sets the flag,
 * refreshes the coin label and runs CheckLocks again; with too few coins it does nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CheckBusLocks : MonoBehaviour
{

    public GameObject Lock2;
    public GameObject Lock3;
    public GameObject Lock4;
    public GameObject Lock5;
    public GameObject Lock6;

    public Text TotalCoins;

    // Use this for initialization
    void Start()
    {
        CheckLocks();
    }

    /// <summary>
    /// Only hides overlays, so a lock that is already hidden stays hidden.
    /// </summary>
    void CheckLocks()
    {
        if (PlayerPrefs.GetInt("Bus2Unlocked") == 1)
        {
            Lock2.SetActive(false);
        }

        if (PlayerPrefs.GetInt("Bus3Unlocked") == 1)
        {
            Lock3.SetActive(false);
        }

        if (PlayerPrefs.GetInt("Bus4Unlocked") == 1)
        {
            Lock4.SetActive(false);
        }

        if (PlayerPrefs.GetInt("Bus5Unlocked") == 1)
        {
            Lock5.SetActive(false);
        }

        if (PlayerPrefs.GetInt("Bus6Unlocked") == 1)
        {
            Lock6.SetActive(false);
        }
    }

    public void Bus2Buy()
    {
        // Prices rise across the five buses: 10000, 20000, 40000, 100000 and 150000. For example,
        // 25000 coins buys bus 2 and leaves 15000.
        if (PlayerPrefs.GetInt("TotalCoins") >= 10000)
        {
            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - 10000);
            PlayerPrefs.SetInt("Bus2Unlocked", 1);

            // Uses the same "Coins: " label format as the coin display shown when the scene
            // starts.
            TotalCoins.text = "Coins: " + PlayerPrefs.GetInt("TotalCoins").ToString();
            CheckLocks();
        }
    }
    public void Bus3Buy()
    {
        if (PlayerPrefs.GetInt("TotalCoins") >= 20000)
        {
            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - 20000);
            PlayerPrefs.SetInt("Bus3Unlocked", 1);

            TotalCoins.text = "Coins: " + PlayerPrefs.GetInt("TotalCoins").ToString();
            CheckLocks();
        }
    }

    public void Bus4Buy()
    {
        if (PlayerPrefs.GetInt("TotalCoins") >= 40000)
        {
            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - 40000);
            PlayerPrefs.SetInt("Bus4Unlocked", 1);

            TotalCoins.text = "Coins: " + PlayerPrefs.GetInt("TotalCoins").ToString();
            CheckLocks();
        }
    }

    public void Bus5Buy()
    {
        if (PlayerPrefs.GetInt("TotalCoins") >= 100000)
        {
            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - 100000);
            PlayerPrefs.SetInt("Bus5Unlocked", 1);

            TotalCoins.text = "Coins: " + PlayerPrefs.GetInt("TotalCoins").ToString();
            CheckLocks();
        }
    }

    public void Bus6Buy()
    {
        if (PlayerPrefs.GetInt("TotalCoins") >= 150000)
        {
            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - 150000);
            PlayerPrefs.SetInt("Bus6Unlocked", 1);

            TotalCoins.text = "Coins: " + PlayerPrefs.GetInt("TotalCoins").ToString();
            CheckLocks();
        }
    }

}
