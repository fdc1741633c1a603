/*
 * Keeps the coin balance in PlayerPrefs under "totalCoins" and shows it in a text label. Every
 * change rereads the stored value, so the label matches what was saved.
 */
using TMPro;
using UnityEngine;

public class CoinManager : MonoBehaviour
{
    public TMP_Text txtCoins;
    public GameObject canvasNotEnoughCoins;

    int totalCoins;

    // Start is called before the first frame update
    void Start()
    {
        UpdateUI();
    }

    public void AddCoins(int productCost)
    {
        PlayerPrefs.SetInt("totalCoins", PlayerPrefs.GetInt("totalCoins") + productCost);
        UpdateUI();
    }

    public bool SubractCoins(int productCost)
    {
        // A cost equal to the balance is allowed: with a balance of 50 and a cost of 50, the
        // balance becomes 0 and the method returns true.
        if (productCost <= PlayerPrefs.GetInt("totalCoins"))
        {
            PlayerPrefs.SetInt("totalCoins", PlayerPrefs.GetInt("totalCoins") - productCost);
            UpdateUI();
            return true;
        }
        else
        {
            // On refusal the balance stays the same and a notice canvas opens, and the caller
            // learns the outcome from the false return.
            canvasNotEnoughCoins.SetActive(true);
            return false;
        }
    }

    private void UpdateUI()
    {
        totalCoins = PlayerPrefs.GetInt("totalCoins");
        txtCoins.text = totalCoins.ToString();
    }
}
