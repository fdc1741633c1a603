using UnityEngine;

// What an activity pays into the scene's CoinManager.
public class ProductBeldato : MonoBehaviour
{
    public CoinManager coinManager;
    public int coins;

    public void EarnCoins()
    {
        coinManager.AddCoins(coins);
    }
}
