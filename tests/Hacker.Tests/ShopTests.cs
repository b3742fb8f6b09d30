/*
 * Buys machines, pets, costumes and one-time items with gold or a video, checking prices, levels,
 * sprites, the new item panel and reported achievements. Items later in a row stay disabled until
 * the one before them is owned, and some results are checked again after a restart.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : GameTest
{
    [Fact]
    public void MachineIsBoughtWithAVideoOrGoldAfterItsPrerequisiteAndShowsItsSpriteNewItemPanelAndAchievement()
    {
        SavedGold(10000);
        Start();
        Tap("UpgradeButton");
        // Machine 2 cannot be bought before machine 1 is owned.
        Assert.False(Get<Button>("Machine2PriceButton").interactable);
        // A video buys machine 1 without spending gold and without showing the new item panel.
        Tap("Machine1AdsButton");
        Assert.Equal("Lv.1", TextOf("Machine1Level"));
        Assert.Equal(10000, Gold);
        Assert.False(Shown("ItemNewGetPanel"));

        Tap("Machine2PriceButton");
        // Machine 2 costs 500, shows its sprite and the new item panel, and reports its
        // achievement.
        Assert.Equal(9500, Gold);
        Assert.True(Shown("Server1"));
        Assert.True(Shown("ItemNewGetPanel"));
        Assert.Equal("서버", TextOf("ItemNewName"));
        Assert.Equal("Machine2", Get<Image>("ItemNewImage").sprite.name);
        Assert.Contains("sys_2", Social.reportedAchievements);
    }

    [Fact]
    public void MachinePriceCompoundsItsBonusGrowsWithTheLevelAndItsMaxLevelStopsBuying()
    {
        SavedGold(1000000);
        Start();
        Tap("UpgradeButton", "Machine1PriceButton");
        // Level 1 costs 100, then 115 and 133 are shown as the next prices; the stat shows the
        // next level's gain, as the click bonus goes from 5 to 15.
        Assert.Equal("115원", TextOf("Machine1Price"));
        Assert.Equal(5, Datas._dataUser.clickBonusPoint);
        Assert.Equal("클릭 골드 +10", TextOf("Machine1Stat"));
        Tap("Machine1PriceButton");
        Assert.Equal("133원", TextOf("Machine1Price"));
        Assert.Equal(1000000 - 100 - 115, Gold);
        Assert.Equal(15, Datas._dataUser.clickBonusPoint);

        Tap("Machine2PriceButton", "Machine3PriceButton", "Machine4PriceButton");
        // A single purchase takes machine 4 to its maximum level, which disables its button.
        Assert.Equal("MAX LV", TextOf("Machine4Price"));
        Assert.False(Get<Button>("Machine4PriceButton").interactable);
        Assert.True(Shown("GPS"));
        Restart();
        // With these machines owned, the restarted fever count reads 0 / 19.
        Assert.Equal("0 / 19", TextOf("FeverCountText"));
    }

    [Fact]
    public void PetIsBoughtWithGoldOrAVideoAndGivesItsBonusSpriteNewItemPanelAndAchievement()
    {
        SavedGold(5000);
        Start();
        Tap("PetButton");
        Assert.False(Get<Button>("Pet2PriceButton").interactable);
        Tap("Pet1PriceButton");
        // Pet 1 costs 1000, and the next tap then pays 22.
        Assert.Equal(4000, Gold);
        Assert.Equal("Lv.1", TextOf("Pet1Level"));
        Assert.True(Shown("PetDog"));
        Assert.Equal("강아지", TextOf("ItemNewName"));
        Assert.Contains("pet_1", Social.reportedAchievements);
        Tap("KeyboardButton");
        Assert.Equal(4000 + 22, Gold);

        // Pet 2 bought by video raises tick import gold to 15.
        Tap("Pet2AdsButton");
        Assert.True(Shown("PetCat"));
        Assert.Equal(15, Game.GetImportGold("Tick"));
        Tap("PhoneButton", "PhoneLOLButton", "LOLBuyButton");
        Restart();
        // The LOL item's bonuses are loaded back after the restart.
        Assert.Equal(50f, Datas._dataUser.clickBonusPercent);
        Assert.Equal(1f, Datas._dataUser.tickBonusPercent);
    }

    [Fact]
    public void CostumeLevelsUpWithGoldOrWithAVideoWhoseCooldownSurvivesARestartAndIsEquipped()
    {
        SavedGold(5000);
        Start();
        Tap("CostumeButton");
        Assert.True(Shown("Costume1Equipped"));
        Assert.False(Get<Button>("Costume2ChangeButton").interactable);
        Tap("Costume2PriceButton");
        // Costume 2 costs 2000, and its change button becomes usable only once it is owned.
        Assert.Equal(3000, Gold);
        Assert.Equal("정장", TextOf("ItemNewName"));
        Assert.Contains("cos_2", Social.reportedAchievements);
        // Equipping costume 2 swaps the character and sets both import golds to 10.
        Tap("BackButton", "Costume2ChangeButton");
        Assert.True(Shown("Character2"));
        Assert.False(Shown("Character1"));
        Assert.True(Shown("Costume2Equipped"));
        Assert.Equal(10, Game.GetImportGold("Tick"));
        Assert.Equal(10, Game.GetImportGold("Click"));

        // A video levels costume 3 and covers its button while the video cooldown runs.
        Tap("Costume3AdsButton");
        Assert.Equal("Lv.1", TextOf("Costume3Level"));
        Assert.True(Shown("Costume3Cover"));
        Restart();
        Tap("CostumeButton");
        Assert.True(Shown("Costume3Cover"));
        // The cooldown still runs after the restart, shown with under a minute left.
        Assert.StartsWith("00:00:5", TextOf("Costume3CoolTime"));
        // A tap on a covered button returns this message instead of null.
        Assert.Equal("Costume3AdsButton is covered", Player.Tap("Costume3AdsButton"));
        Assert.True(Shown("Character2"));
        Assert.Equal(10, Game.GetImportGold("Tick"));
    }

    [Fact]
    public void OneTimeItemIsBoughtOnceWithGoldThenItsButtonHides()
    {
        SavedGold(7000);
        Start();
        Tap("PhoneButton", "PhoneEMPButton", "EMPBuyButton");
        // EMP costs 3000, hides its button and raises tick import gold to 15.
        Assert.Equal(4000, Gold);
        Assert.False(Shown("EMPBuyButton"));
        Assert.Equal("EMP", TextOf("ItemNewName"));
        Assert.Contains("mr_1", Social.reportedAchievements);
        Assert.Equal(15, Game.GetImportGold("Tick"));

        // LOL also costs 3000, leaving 1000, and its 50 percent bonus turns the next 12 tap into
        // 18.
        Tap("BackButton", "BackButton", "PhoneLOLButton", "LOLBuyButton");
        Assert.False(Shown("LOLBuyButton"));
        Assert.Contains("lol_1", Social.reportedAchievements);
        Tap("KeyboardButton");
        Assert.Equal(1000 + 18, Gold);
    }
}
