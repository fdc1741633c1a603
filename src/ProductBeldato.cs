using UnityEngine;

/// <summary>
/// What an activity pays: EarnCoins adds its coins to the scene's CoinManager.
/// </summary>
public class ProductBeldato : MonoBehaviour
{
    public CoinManager coinManager;
    public int coins;

    public void EarnCoins()
    {
        coinManager.AddCoins(coins);
    }
}
