/*
 * Drives the classic mode and the shared store, ice box and character screens through taps and
 * real-time frames, checking gold text, the warning slider and its fill colour, prices and levels.
 * Each fact loads the Hacker scene first, and the quit-and-restart step checks that classic gold
 * survives a restart.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ClassicTests : GameTest
{
    /// <summary>
    /// Looked up on each use, so after a restart it returns the manager of the newly loaded scene.
    /// </summary>
    static CGameManager Classic => Get<CGameManager>("ClassicGameManager");

    [Fact]
    public void ClassicGoldComesOnATapAndEverySecondTheWarningRisesAndFallsAndBothAreKeptOnQuit()
    {
        Start();
        Tap("ClassicTapButton");
        // A single tap is expected to turn the classic gold text to 2, and a little over one
        // second of frames adds one more.
        Assert.Equal("2", TextOf("ClassicGoldText"));
        Run(1.1);
        Assert.Equal("3", TextOf("ClassicGoldText"));
        // Three taps are expected to leave the slider between 2 and 3, and 1.6 seconds later it
        // must be back at 0.
        Tap("ClassicWarningButton", "ClassicWarningButton", "ClassicWarningButton");
        Assert.InRange(Get<Slider>("ClassicWarningSlider").value, 2, 3);
        Run(1.6);
        Assert.Equal(0, Get<Slider>("ClassicWarningSlider").value);

        // The value is read before quitting; the restarted game must show exactly one more than
        // it.
        int gold = Classic._gold;
        Restart();
        Assert.Equal(gold + 1, Classic._gold);
    }

    [Fact]
    public void ClassicWarningColourFollowsThePercentOfTheMax()
    {
        // The maximum is set before the manager's Start runs, so the percentages are taken of 200:
        // 190 is 95%, 170 is 85%, 100 is 50% and 0 is 0%.
        Start(() => Classic._maxWarningValue = 200);
        Image fill = Get<Image>("ClassicWarningFill");
        Classic._warningValue = 190;
        // A frame is needed after each change so the manager can recolour the fill.
        Engine.Frame();
        Assert.Equal(Color.red, fill.color);
        Classic._warningValue = 170;
        Engine.Frame();
        Assert.Equal(new Color(255, 100, 0, 255), fill.color);
        Classic._warningValue = 100;
        Engine.Frame();
        Assert.Equal(new Color(0, 255, 0, 255), fill.color);
        Classic._warningValue = 0;
        Engine.Frame();
        Assert.Equal(new Color(0, 255, 255, 255), fill.color);
    }

    [Fact]
    public void ClassicStoreAndIceBoxItemsAreBoughtWithGoldOrAVideo()
    {
        SavedGold(1000);
        Start();
        Tap("OnPhoneOpenButton", "OnStoreOpenButton", "UpgradeGoldButton", "ClassicPetGoldButton");
        // The first gold upgrade costs 100 and the gold pet costs 300, leaving 600, and the next
        // upgrade level is priced at 110.
        Assert.Equal(1000 - 100 - 300, Gold);
        Assert.Equal("Lv.1", TextOf("UpgradeGoldLevel"));
        Assert.Equal("110", TextOf("UpgradeGoldPrice"));
        Assert.Equal("Lv.1", TextOf("ClassicPetGoldLevel"));
        // Items bought by video leave gold at 600.
        Tap("UpgradeAdsButton", "ClassicPetAdsButton");
        Assert.Equal(600, Gold);
        Assert.Equal("Lv.1", TextOf("UpgradeAdsLevel"));
        Assert.Equal(1, Game.GetPetLevel(12));

        // The ice box gold item costs 200, covers its button and raises the click import gold to
        // 13; the video item then raises it to 14 without spending gold.
        Tap("OnIceBoxOpenButton", "IceBoxGoldButton");
        Assert.Equal(400, Gold);
        Assert.True(Shown("IceBoxGoldCover"));
        Assert.Equal(13, Game.GetImportGold("Click"));
        Tap("IceBoxAdsButton");
        Assert.Equal(400, Gold);
        Assert.True(Shown("IceBoxAdsCover"));
        Assert.Equal(14, Game.GetImportGold("Click"));
    }

    [Fact]
    public void CharacterSheetShowsTheDataFilesStats()
    {
        Start();
        Tap("PhoneButton", "PhoneCharacterButton");
        Assert.Equal("해커", TextOf("CharacterNameText"));
        Assert.Equal("100", TextOf("CharacterMaxWarningValueText"));
        Assert.Equal("0.5", TextOf("CharacterFeverDownSpeedText"));
    }
}
