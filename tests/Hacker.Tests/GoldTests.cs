/*
 * Checks how gold is earned: tap payouts with their bonuses, the pooled pop-up that shows each
 * payout, timed income, and the fever and warning states that taps drive. Several facts shorten
 * the manager's timings before Start so that real-time frames reach each state within about a
 * second.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GoldTests : GameTest
{
    [Fact]
    public void TapPaysClickPointsShowsTheTotalInUnitsAndPopsUpTheGold()
    {
        // One tap adds 12: 1234567890111 becomes 1234567890123, shown in Korean units of 조
        // (10^12), 억 (10^8) and 만 (10^4).
        SavedGold(1234567890111);
        Start();
        Tap("KeyboardButton");
        Assert.Equal(1234567890123, Gold);
        Assert.Equal("$1조2345억6789만123", TextOf("GoldText"));
        GameObject popUp = Obj("GoldUpText(Clone)");
        Assert.True(popUp.activeSelf);
        Assert.Equal("+12", popUp.GetComponent<Text>().text);
        Assert.Equal("GoldAnimPos", popUp.transform.parent.gameObject.name);
        Assert.True(Get<AudioSource>("TypingSound").isPlaying);

        // The total is rewritten between taps and the next tap adds 12 to the stored value;
        // 1234567890123456 is still below 2^53, so the double holds it exactly.
        SavedGold(1234567890123456);
        Tap("KeyboardButton");
        Assert.Equal(1234567890123468, Gold);
        Assert.Equal("$1234조5678억9012만3468", TextOf("GoldText"));
    }

    [Fact]
    public void PayoutAddsThePercentBonusThenTheConsumableBuffAndTheFeverMultiplier()
    {
        // With a fever count of 2, fever starts on the second tap.
        Start(() => Game._fwTickCount = 2);
        // The 50 percent bonus turns the base 12 into 18; the 2x consumable buff makes the next
        // tap 36, and the fever that tap starts doubles the third tap to 72.
        Datas._dataUser.clickBonusPercent = 50f;
        Tap("KeyboardButton");
        Assert.Equal(18, Gold);
        Game.SetConsumClick(2f);
        Tap("KeyboardButton");
        Assert.True(Shown("FeverLED"));
        Assert.Equal(18 + 36, Gold);
        Tap("KeyboardButton");
        Assert.Equal(18 + 36 + 72, Gold);
    }

    [Fact]
    public void GoldPopUpGoesBackToThePoolAfterItsLifetimeAndIsUsedAgain()
    {
        // The long interval keeps timed income from firing, so only the taps create pop-ups.
        Start(() => Game._tickBaseTime = 100f);
        Tap("KeyboardButton", "KeyboardButton");
        Assert.Equal(2, Engine.objects.FindAll(o => o.name == "GoldUpText(Clone)").Count);
        Run(1.2);
        Assert.False(Obj("GoldUpText(Clone)").activeSelf);
        Tap("KeyboardButton");
        // The third pop-up reuses a pooled clone, so there are still two clones and only one of
        // them is active.
        Assert.Equal(2, Engine.objects.FindAll(o => o.name == "GoldUpText(Clone)").Count);
        Assert.Single(Engine.objects.FindAll(o => o.name == "GoldUpText(Clone)" && o.activeSelf));
    }

    [Fact]
    public void TimedIncomePaysTickPointsEachInterval()
    {
        // With a 0.5 second interval nothing is paid at 0.3 seconds, 5 is paid by 0.8 seconds and
        // 10 by 1.3 seconds.
        Start(() => Game._tickBaseTime = 0.5f);
        Run(0.3);
        Assert.Equal(0, Gold);
        Run(0.5);
        Assert.Equal(5, Gold);
        Run(0.5);
        Assert.Equal(10, Gold);
    }

    [Fact]
    public void FeverStartsAtTheTapCountAndEndsAfterItsDuration()
    {
        Start(() =>
        {
            Game._fwTickCount = 3;
            // A 0.01 step per tap keeps the warning gauge low while three taps start fever.
            Game._fwTickPoint = 0.01f;
            Game._feverBaseDurationTime = 0.5f;
        });
        Tap("KeyboardButton", "KeyboardButton");
        Assert.False(Shown("FeverLED"));
        Tap("KeyboardButton");
        Assert.True(Shown("FeverLED"));
        Assert.True(Get<Animator>("HackerAnimator").GetBool("Fever"));
        Assert.Equal("Fever", Get<AudioSource>("BackGroundSound").clip.name);

        Run(0.7);
        Assert.False(Shown("FeverLED"));
        Assert.False(Get<Animator>("HackerAnimator").GetBool("Fever"));
        Assert.Equal("BackGround", Get<AudioSource>("BackGroundSound").clip.name);
        Assert.Equal(0f, Get<Image>("FeverGauge").fillAmount);
        Assert.Equal("0 / 3", TextOf("FeverCountText"));
    }

    [Fact]
    public void WarningStartsAtAFullGaugeStopsTimedIncomeAndEndsAfterItsDuration()
    {
        Start(() =>
        {
            // A step of 1 fills the warning gauge within a few taps, and the 0.2 second tick would
            // pay three times in 0.6 seconds if warning did not stop it.
            Game._fwTickPoint = 1f;
            Game._tickBaseTime = 0.2f;
            Game._warningBaseDurationTime = 1f;
        });
        TapUntil("KeyboardButton", () => Shown("WarningLED"));
        Assert.True(Get<Animator>("HackerAnimator").GetBool("Warning"));
        Assert.Equal("Warning", Get<AudioSource>("BackGroundSound").clip.name);
        double gold = Gold;
        Run(0.6);
        Assert.Equal(gold, Gold);

        // After 1.2 seconds the 1 second warning has ended, and a further 0.3 seconds lets a tick
        // pay again.
        Run(0.6);
        Assert.False(Shown("WarningLED"));
        Assert.Equal("BackGround", Get<AudioSource>("BackGroundSound").clip.name);
        Run(0.3);
        Assert.True(Gold > gold);
    }

    [Fact]
    public void IdleFeverAndWarningGaugesFall()
    {
        Start(() =>
        {
            // A fever count of 100 keeps fever from starting, so only the falling of both gauges
            // is seen.
            Game._fwTickCount = 100;
            Game._fwTickPoint = 0.2f;
            Game._feverDownTime = 0.3f;
            Game._warningDownTime = 0.3f;
        });
        TapUntil("KeyboardButton", () => Get<Image>("WarningGauge").fillAmount > 0f);
        Assert.True(Get<Image>("FeverGauge").fillAmount > 0f);
        Run(1.2);
        Assert.Equal(0f, Get<Image>("FeverGauge").fillAmount);
        Assert.Equal(0f, Get<Image>("WarningGauge").fillAmount);
    }
}
