/*
 * Builds the classic gold game's objects: a CGameManager root with its labels, warning slider and
 * two tap buttons, then a PhoneMenu root holding ten panels whose buttons call a
 * CGameButtonManager, with store and ice box items placed inside the store and ice box panels.
 * ClassicItem fills the fields that the three item classes share by name through Set and Handler,
 * and the manager is wired last with references to every panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// The classic scripts, each with objects of its own: the gold and warning gauge, the phone
    /// menu with its panels, and the store and ice box items inside them.
    /// </summary>
    static void ClassicScene()
    {
        CGameManager classic = Add<CGameManager>("ClassicGameManager", null);
        classic._goldText = Label("ClassicGoldText", classic.transform);
        classic._diaText = Label("ClassicDiaText", classic.transform);
        classic._warningSlider = Add<Slider>("ClassicWarningSlider", classic.transform);
        classic._warningSliderColor = Add<Image>("ClassicWarningFill", classic._warningSlider.transform);
        // Both gold increments start at 1, and the tap button below also passes 1 to ClickGoldUp.
        classic._clickGoldUp = 1;
        classic._autoGoldUp = 1;
        Btn("ClassicTapButton", classic.transform, () => classic.ClickGoldUp(1));
        Btn("ClassicWarningButton", classic.transform, classic.WarningPointUp);

        // Assigned only at the end, once every panel and item exists; each lambda below reads this
        // variable when tapped, not now, so taps reach the manager added later.
        CGameButtonManager buttons = null;
        // PhoneMenu is a root with the panels as direct children, so Player.IsCovered treats the
        // panels, and the open button added after them, as siblings in that order.
        Transform menu = Obj("PhoneMenu", null).transform;
        GameObject phone = Obj("MenuPhonePanel", menu);
        GameObject iceBox = Obj("MenuIceBoxPanel", menu);
        GameObject iceBoxChoice = Obj("MenuIceBoxChoicePanel", menu);
        GameObject costume = Obj("MenuCostumePanel", menu);
        GameObject costumeChoice = Obj("MenuCostumeChoicePanel", menu);
        GameObject store = Obj("MenuStorePanel", menu);
        GameObject storeChoice = Obj("MenuStoreChoicePanel", menu);
        GameObject storeBuy = Obj("MenuStoreBuyPanel", menu);
        GameObject email = Obj("MenuEmailPanel", menu);
        GameObject emailChoice = Obj("MenuEmailChoicePanel", menu);
        Btn("OnPhoneOpenButton", menu, () => buttons.OnPhoneOpenButton());
        Btn("OnPhoneAllCloseButton", phone.transform, () => buttons.OnPhoneAllCloseButton());
        Btn("OnHomeButton", phone.transform, () => buttons.OnHomeButton());
        Btn("OnOneBackButton", phone.transform, () => buttons.OnOneBackButton());
        Btn("OnIceBoxOpenButton", phone.transform, () => buttons.OnIceBoxOpenButton());
        Btn("OnCostumeOpenButton", phone.transform, () => buttons.OnCostumeOpenButton());
        Btn("OnStoreOpenButton", phone.transform, () => buttons.OnStoreOpenButton());
        Btn("OnEmailOpenButton", phone.transform, () => buttons.OnEmailOpenButton());
        Btn("OnIceBoxChoiceOpenButton", iceBox.transform, () => buttons.OnIceBoxChoiceOpenButton());
        Btn("OnIceBoxCloseButton", iceBox.transform, () => buttons.OnIceBoxCloseButton());
        Btn("OnCostumeChoiceOpenButton", costume.transform, () => buttons.OnCostumeChoiceOpenButton());
        Btn("OnICostumeCloseButton", costume.transform, () => buttons.OnICostumeCloseButton());
        Btn("OnStoreChoiceOpenButton", store.transform, () => buttons.OnStoreChoiceOpenButton());
        Btn("OnStoreBuyOpenButton", storeChoice.transform, () => buttons.OnStoreBuyOpenButton());
        Btn("OnStoreBuyBackButton", storeBuy.transform, () => buttons.OnStoreBuyBackButton());
        Btn("OnEmailChoiceButton", email.transform, () => buttons.OnEmailChoiceButton());

        // Each classic item is bought with gold, or given by a rewarded video.
        foreach (bool isAds in new[] { false, true })
        {
            // Two passes: false gives names ending in Gold with idx 11, true gives names ending in
            // Ads with idx 12, e.g. UpgradeGold at price 100, then UpgradeAds.
            string kind = isAds ? "Ads" : "Gold";
            ClassicItem<ItemUpgrade>("Upgrade" + kind, store.transform, isAds ? 12 : 11, 100, isAds);
            ClassicItem<ItemPet>("ClassicPet" + kind, store.transform, isAds ? 12 : 11, 300, isAds);
            // Ice box items pass idx 0, so ClassicItem skips their idx, level label, price label
            // and _calculatPrice; they get a cover and cool time instead.
            ItemIceBox ice = ClassicItem<ItemIceBox>("IceBox" + kind, iceBox.transform, 0, 200, isAds);
            ice._itemInfo.clickBonusPoint = 1;
            // The cover starts inactive and the cool time label is its child, so both stay hidden
            // until the cover is turned on.
            ice._useTimePanel = Picture(ice.name + "Cover", ice.transform, null, false).gameObject;
            ice._useCoolTime = Label(ice.name + "CoolTime", ice._useTimePanel.transform);
            ice._coolTime = 30;
        }

        buttons = Add<CGameButtonManager>("PhoneMenuManager", null);
        buttons._phonePanel = phone;
        buttons._iceBoxPanel = iceBox;
        buttons._iceBoxChoicePanel = iceBoxChoice;
        buttons._costumePanel = costume;
        buttons._costumeChoicePanel = costumeChoice;
        buttons._storePanel = store;
        buttons._storeChoicePanel = storeChoice;
        buttons._storeBuyPanel = storeBuy;
        buttons._emailPanel = email;
        buttons._emailChoicePanel = emailChoice;
        buttons._listpanel = new List<string>();
    }

    /// <summary>
    /// ItemUpgrade, ItemPet and ItemIceBox declare their buttons, price and level fields alike.
    /// </summary>
    static T ClassicItem<T>(string name, Transform panel, int idx, int price, bool isAds) where T : MonoBehaviour, new()
    {
        T item = Add<T>(name, panel);
        // Ads items get their button in btnAds, gold items in btnPrice; either way it is named
        // after the item, e.g. UpgradeAdsButton, and calls the item's BtnClicked. Set looks fields
        // up by name, so each T needs a public field of every name used here.
        Set(item, isAds ? "btnAds" : "btnPrice", Btn(name + "Button", item.transform, Handler(item, "BtnClicked")));
        Set(item, "_isAds", isAds);
        Set(item, "_price", price);
        // Only store items, with idx 11 or 12, take this branch.
        if (idx > 0)
        {
            // The idx goes into the object held by the item's _itemInfo field, read by reflection
            // because T is only known to be a MonoBehaviour.
            Set(typeof(T).GetField("_itemInfo").GetValue(item), "idx", idx);
            Set(item, "_levelText", Label(name + "Level", item.transform));
            Set(item, "textPrice", Label(name + "Price", item.transform));
            Set(item, "_calculatPrice", 10);
        }
        return item;
    }
}
