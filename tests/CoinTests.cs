using TMPro;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class CoinTests
{
    [Fact]
    public void CoinsAreEarnedSpentAndRefusedWithANotice()
    {
        var notice = new GameObject("NotEnoughCoins");
        notice.SetActive(false);
        var coins = new GameObject("Coins", typeof(TextMeshPro), typeof(CoinManager), typeof(CoinUIManager)).GetComponent<CoinManager>();
        coins.txtCoins = coins.GetComponent<TextMeshPro>();
        coins.canvasNotEnoughCoins = notice;
        Frames.Run(0);
        int before = PlayerPrefs.GetInt("totalCoins");

        coins.AddCoins(10);
        Assert.Equal((before + 10).ToString(), coins.txtCoins.text);

        Assert.False(coins.SubractCoins(before + 11));
        Assert.Equal(before + 10, PlayerPrefs.GetInt("totalCoins"));
        Assert.True(notice.activeSelf);
        coins.GetComponent<CoinUIManager>().OnClickCloseUI(notice);
        Assert.False(notice.activeSelf);

        Assert.True(coins.SubractCoins(before + 10));
        Assert.Equal("0", coins.txtCoins.text);
    }
}
