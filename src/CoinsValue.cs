using UnityEngine;
using UnityEngine.UI;


public class CoinsValue : MonoBehaviour
{
    public Text CurrentCoins;
    // Use this for initialization
    void Start()
    {
        // New players start with 5000 coins. An existing total, even 0, is kept.
        if (!(PlayerPrefs.HasKey("TotalCoins")))
        {
            PlayerPrefs.SetInt("TotalCoins", 5000);
        }

        CurrentCoins.text = "Coins: " + PlayerPrefs.GetInt("TotalCoins").ToString();

    }

    // Update is called once per frame
    void Update()
    {

    }
}
