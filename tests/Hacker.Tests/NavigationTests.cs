/*
 * Opens and closes panels by taps and the Escape key, checking that back closes only the newest
 * panel, that back with nothing open shows the quit panel, and that the phone menu's home and
 * cross-menu buttons close whole chains.
 */
using UnityEngine;
using Xunit;

public class NavigationTests : GameTest
{
    [Fact]
    public void PanelsOpenBackOrEscapeClosesTheNewestAndBackWithNothingOpenAsksToQuit()
    {
        Start();
        Tap("PhoneButton", "PhoneCharacterButton");
        Assert.True(Shown("PhoneCharacterPanel"));
        // Escape closes only the character panel, leaving the phone panel beneath it shown.
        Input.PressKey(KeyCode.Escape);
        Engine.Frame();
        Assert.False(Shown("PhoneCharacterPanel"));
        Assert.True(Shown("PhonePanel"));
        // Home closes the phone panel together with the setting and COM panels opened over it.
        Tap("PhoneSettingButton", "PhoneCOMButton", "PhoneHomeButton");
        Assert.False(Shown("PhonePanel"));
        Assert.False(Shown("PhoneSettingPanel"));
        Assert.False(Shown("PhoneCOMPanel"));

        // Back closes the item panel only; a second back closes the ice box and a third, with
        // nothing open, shows the quit panel.
        Tap("IceBoxButton", "ItemGetButton", "BackButton");
        Assert.True(Shown("IceBoxPanel"));
        Assert.False(Shown("ItemGetPanel"));
        Tap("BackButton", "BackButton");
        Assert.True(Shown("QuitPanel"));
        Tap("QuitNoButton");
        Assert.False(Shown("QuitPanel"));
        // The achievements button is expected only to print a line naming achievements.
        Assert.Contains("Achievements", Printed(() => Tap("AchievementButton")));
        Tap("BackButton", "QuitYesButton");
        Assert.True(Engine.hasQuit);
    }

    [Fact]
    public void PhoneMenuPanelsOpenAndCloseAndBackNamesTheNewest()
    {
        Start();
        Assert.False(Shown("MenuPhonePanel"));
        Tap("OnPhoneOpenButton", "OnStoreOpenButton", "OnStoreChoiceOpenButton", "OnStoreBuyOpenButton");
        Assert.True(Shown("MenuStoreBuyPanel"));
        // Back from the buy panel closes the choice panel as well, and the one-step back then
        // prints the name of the newest panel left open.
        Tap("OnStoreBuyBackButton");
        Assert.False(Shown("MenuStoreBuyPanel"));
        Assert.False(Shown("MenuStoreChoicePanel"));
        Assert.Equal("StoreChoiceItemInfoPanel", Printed(() => Tap("OnOneBackButton")).Trim());

        Tap("OnIceBoxOpenButton", "OnIceBoxChoiceOpenButton");
        Assert.True(Shown("MenuIceBoxChoicePanel"));
        // Opening the costume menu closes both ice box panels.
        Tap("OnCostumeOpenButton");
        Assert.False(Shown("MenuIceBoxPanel"));
        Assert.False(Shown("MenuIceBoxChoicePanel"));
        Assert.True(Shown("MenuCostumePanel"));
        Tap("OnEmailOpenButton", "OnEmailChoiceButton");
        Assert.True(Shown("MenuEmailChoicePanel"));
        Tap("OnHomeButton");
        Assert.False(Shown("MenuPhonePanel"));
        Assert.False(Shown("MenuStorePanel"));
        Assert.False(Shown("MenuEmailPanel"));
    }
}
