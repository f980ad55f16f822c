/*
 * Checks buying through the stub billing. Unpaid leaves the Order button and trueNum at 5. Paid
 * hides the button and gives 7, and with again: true keeping PlayerPrefs the button stays hidden
 * on the next launch.
 */
using UnityEngine;
using Xunit;

public class PurchaseTests : Play
{
    [Fact]
    public void UnpaidBillingKeepsTheOrderButton()
    {
        ToGame();
        Press("Game", "clickBuy");
        Assert.Contains("shell: pay 0\nshell: billing answers unpaid\n", log.ToString());
        Assert.True(Shown("Order"));
        Assert.Equal(5, PlayerPrefs.GetInt("trueNum"));
    }

    [Fact]
    public void PaidPurchaseReachesTheGameThroughRewardNodeAndOutlivesTheLaunch()
    {
        ToGame();
        UnityPlayerActivity.current.paid = true;
        Press("Game", "clickBuy");
        Assert.False(Shown("Order"));
        Assert.Equal(7, PlayerPrefs.GetInt("trueNum"));
        ToGame(again: true);
        Assert.False(Shown("Order"));
    }

    [Fact]
    public void WithoutOrdersTheGameStartsWithTheOrderButtonHidden()
    {
        Launch();
        // Cleared before the frames that leave Health, so the game never sees orders.
        UnityPlayerActivity.current.order = false;
        Host.Run(3);
        Press("First", "goNext");
        Press("Menu", "goNext");
        Assert.False(Shown("Order"));
        Assert.False(PlayerPrefs.HasKey("trueNum"));
    }
}
