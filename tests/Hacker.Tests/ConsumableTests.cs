/*
 * Checks consumables from both ends: the normal and rare event panels that grant them, and the
 * buttons that spend them. Using one spends a count, buffs the click payout until its cooldown
 * runs out and disables its paired button for that time.
 */
using System.Linq;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class ConsumableTests : GameTest
{
    /// <summary>
    /// Total count owned over consumable indexes 1 through 4.
    /// </summary>
    static int Owned => Enumerable.Range(1, 4).Sum(idx => Game.GetConsumCount(idx));

    [Fact]
    public void EventPanelsGrantRandomConsumablesTheRareOnesOnlyAfterAFinishedVideo()
    {
        // Unity may start the navigation manager first, which hides the panel before its Start.
        Start(() => Get<EventNomalGetCtrl>("EventNomalGetPanel").init());
        Tap("EventNomalButton");
        Assert.True(Shown("EventNomalGetPanel"));
        int owned = Owned;
        // The normal event grants one or two items, and the item text starts with one of the four
        // consumable names.
        Assert.InRange(owned, 1, 2);
        Assert.Contains(new[] { "커피", "에너지 드링크", "피자", "치킨" }, name => TextOf("EventNomalItemText").StartsWith(name));

        Tap("BackButton", "EventRareButton");
        Assert.Equal(owned, Owned);
        // A skipped video must grant nothing yet still hide the video button; only a finished
        // video grants the 5 to 9 rare items.
        Advertisement.showResult = ShowResult.Skipped;
        Tap("EventRareAdsButton");
        Assert.Equal(owned, Owned);
        Assert.False(Shown("EventRareAdsButton"));

        Advertisement.showResult = ShowResult.Finished;
        Tap("BackButton", "EventRareButton", "EventRareAdsButton");
        Assert.InRange(Owned - owned, 5, 9);
    }

    [Fact]
    public void UsingAConsumableSpendsItBuffsForItsCooldownAndBlocksItsPairedButton()
    {
        // Both cooldowns are shortened to 0.5 seconds, and two of item 3 and one of item 4 are
        // granted before Start.
        Start(() =>
        {
            Get<UsedConsum>("Consum3Button")._coolTime = 0.5f;
            Get<UsedConsum>("Consum4Button")._coolTime = 0.5f;
            Game.ConsumCountUp(new DataConsumCount { idx = 3, count = 2 });
            Game.ConsumCountUp(new DataConsumCount { idx = 4, count = 1 });
        });
        // Item 1 is not owned, so its button is expected to be disabled from the start.
        Assert.False(Get<Button>("Consum1Button").interactable);
        Tap("Consum3Button");
        Assert.Equal(1, Game.GetConsumCount(3));
        Assert.Equal("X 1", TextOf("Consum3Count"));
        Assert.False(Get<Button>("Consum3Button").interactable);
        // Using item 3 also disables item 4 while the cooldown runs.
        Assert.False(Get<Button>("Consum4Button").interactable);
        Tap("KeyboardButton");
        // During the buff one tap pays 24, double the plain 12 paid once the cooldown has ended.
        Assert.Equal(24, Gold);

        Run(0.7);
        Assert.True(Get<Button>("Consum3Button").interactable);
        Assert.True(Get<Button>("Consum4Button").interactable);
        Tap("KeyboardButton");
        Assert.Equal(24 + 12, Gold);
    }
}
