/*
 * Builds the Hacker scene: a GameManager object carrying the game's data, logic and pool, a Main
 * root with labels, sprite objects, gauges and buttons, then one root panel per menu filled with
 * shop, consumable, event and phone items, then the classic objects, and last a CGameNaviManager.
 * Buttons on Main and on the panels call navi through lambdas that read the variable when tapped,
 * so they reach the navigator added at the end. The helpers below give each item its labels,
 * buttons and fields, setting by name those that each class declares separately.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// The game. Panels and their items come before "PhoneMenuManager" and "GameNaviManager", so
    /// their Start runs before those hide the panels.
    /// </summary>
    static void Hacker()
    {
        CGameNaviManager navi = null;

        // CGaugeLED looks this object up by the name GameManager in Awake and takes its
        // CGameManager1, so the name and that component must stay together on one object.
        GameObject gameManager = Obj("GameManager", null);
        CGameDatas datas = gameManager.AddComponent<CGameDatas>();
        CGameManager1 game = gameManager.AddComponent<CGameManager1>();
        gameManager.AddComponent<CObjectPool>();
        game._tickBasePoint = 5;
        game._tickBaseTime = 1f;
        game._clickBasePoint = 10;
        game._fwTickCount = 20;
        game._fwTickPoint = 0.1f;
        game._feverDownTime = 1f;
        game._feverBaseDurationTime = 5f;
        game._feverBonusPercent = 2f;
        game._warningDownTime = 1f;
        game._warningBaseDurationTime = 5f;

        Transform main = Obj("Main", null).transform;
        game._goldText = Label("GoldText", main);
        game._feverCountText = Label("FeverCountText", main);
        game._goldAnimPos = Obj("GoldAnimPos", main).transform;
        // Built inactive with no parent, so it is neither shown nor counted by Player.IsCovered;
        // the game receives the whole object through _goldAnimText.
        GameObject goldUp = Obj("GoldUpText", null, false);
        goldUp.AddComponent<Text>();
        CGoldUpAnim goldUpAnim = goldUp.AddComponent<CGoldUpAnim>();
        goldUpAnim._anim = goldUp.AddComponent<Animator>();
        goldUpAnim._lifeTime = 1f;
        game._goldAnimText = goldUp;
        // Sprites returns one picture object per name, each showing a sprite of its own name; the
        // bool sets visibility, so all three characters start shown while servers, security and
        // the later single objects start hidden.
        game._spriteCharacter = Sprites(main, true, "Character1", "Character2", "Character3");
        // Computer1 starts shown and Computer2 hidden, joined in that order into one array.
        game._spriteComputer = Sprites(main, true, "Computer1").Concat(Sprites(main, false, "Computer2")).ToArray();
        game._spriteServer = Sprites(main, false, "Server1", "Server2", "Server3");
        game._spriteSecurity = Sprites(main, false, "Security1", "Security2", "Security3");
        // Single-name calls take element 0 to store one object.
        game._spriteGPS = Sprites(main, false, "GPS")[0];
        game._spriteInternet = Sprites(main, false, "Internet")[0];
        game._spritePetDog = Sprites(main, false, "PetDog")[0];
        game._spritePetCat = Sprites(main, false, "PetCat")[0];
        Btn("KeyboardButton", main, game.BtnclickImport);

        CAnimationManager animation = Add<CAnimationManager>("AnimationManager", null);
        // Both animators receive every Fever and Warning bool that CAnimationManager sets.
        animation._animators = new[] { Add<Animator>("HackerAnimator", main), Add<Animator>("MonitorAnimator", main) };

        CSoundManager sound = Add<CSoundManager>("TypingSoundManager", null);
        sound._backGroundSource = Add<AudioSource>("BackGroundSound", sound.transform);
        sound._typingSource = Add<AudioSource>("TypingSound", sound.transform);
        sound._backGroundClip = Clip("BackGround");
        sound._feverClip = Clip("Fever");
        sound._warningClip = Clip("Warning");
        sound._typingClip = Clip("Typing");

        // Both gauge components share this object; their fills start at 0 through Fill and their
        // LEDs start inactive, which CGaugeLED.Burning relies on, since it returns early for an
        // LED that is already active.
        GameObject leds = Obj("WarningAndFeverLEDManager", main);
        CWarningLED warningLED = leds.AddComponent<CWarningLED>();
        CFeverLED feverLED = leds.AddComponent<CFeverLED>();
        warningLED._fillImage = Fill("WarningGauge", leds.transform);
        warningLED._led = Picture("WarningLED", leds.transform, "WarningLED", false).gameObject;
        feverLED._fillImage = Fill("FeverGauge", leds.transform);
        feverLED._led = Picture("FeverLED", leds.transform, "FeverLED", false).gameObject;

        Add<CGoogleManager>("GoogleManager", null);
        CAdsManager ads = Add<CAdsManager>("AdsManager", null);
        ads._androidGameId = "1234567";
        ads._testMode = true;

        Btn("PhoneButton", main, () => navi.BtnPhoneOpen());
        Btn("UpgradeButton", main, () => navi.BtnUpgradeOpen());
        Btn("PetButton", main, () => navi.BtnPetOpen());
        Btn("CostumeButton", main, () => navi.BtnCostumeOpen());
        Btn("IceBoxButton", main, () => navi.BtnIceBoxOpen());
        Btn("ItemGetButton", main, () => navi.BtnItemGetOpen());
        Btn("EventNomalButton", main, () => navi.BtnEventNomalItemGetOpen());
        Btn("EventRareButton", main, () => navi.BtnEventRareItemGetOpen());
        Btn("BackButton", main, () => navi.BackSpace());
        Btn("AchievementButton", main, () => navi.GamesAchievementUI());

        // One panel shared by every shop and one-time item as _itemNewPanel; its image starts with
        // no sprite.
        ItemNweGetCtrl newItem = Add<ItemNweGetCtrl>("ItemNewGetPanel", null);
        newItem._itemImage = Picture("ItemNewImage", newItem.transform, null);
        newItem._itemNameText = Label("ItemNewName", newItem.transform);

        // Consumables: two tick buffs and two click buffs, each pair blocking the other.
        ItemGetCtrl itemGet = Add<ItemGetCtrl>("ItemGetPanel", null);
        string[] consumNames = { "커피", "에너지 드링크", "피자", "치킨" };
        // Sprites named Consum1 to Consum4, matching the consumable objects by index.
        Sprite[] consumSprites = consumNames.Select((name, i) => new Sprite { name = "Consum" + (i + 1) }).ToArray();
        ItemConsum1[] consums = new ItemConsum1[4];
        UsedConsum[] usedConsums = new UsedConsum[4];
        for (int i = 0; i < 4; i++)
        {
            consums[i] = Add<ItemConsum1>("Consum" + (i + 1), itemGet.transform);
            consums[i]._consumInfo.idx = i + 1;
            // i 0 and 1 give tick percents 2 and 3, i 2 and 3 give click percents 2 and 3, and the
            // other percent of each is 0.
            consums[i]._tickBuffPercent = i < 2 ? 2 + i : 0f;
            consums[i]._clickBuffPercent = i < 2 ? 0f : i;
            // Each use button lives on Main, not in the ItemGetPanel, with its UsedConsum on the
            // button object and the fill and count as children.
            Button button = Add<Button>("Consum" + (i + 1) + "Button", main);
            usedConsums[i] = button.gameObject.AddComponent<UsedConsum>();
            button.onClick.AddListener(usedConsums[i].BtnUsedItem);
            usedConsums[i]._fillImage = Fill("Consum" + (i + 1) + "Fill", button.transform);
            usedConsums[i]._countText = Label("Consum" + (i + 1) + "Count", button.transform);
            usedConsums[i]._itemConsum = consums[i];
            usedConsums[i]._coolTime = 10f;
            // Exactly one flag is true for each consumable, matching the percent set above.
            usedConsums[i]._isTickBuff = i < 2;
            usedConsums[i]._isClickBuff = i >= 2;
        }
        // A second loop, because each partner must already exist. i ^ 1 flips the lowest bit, so 0
        // and 1 point at each other, as do 2 and 3: each consumable is linked to the other one of
        // the same buff kind.
        for (int i = 0; i < 4; i++)
        {
            usedConsums[i]._setItem = usedConsums[i ^ 1];
        }

        // Both event panels receive the same sprite, name and consumable arrays, so an index means
        // the same consumable in each; only the rare panel also gets an ads button.
        EventNomalGetCtrl eventNomal = EventPanel<EventNomalGetCtrl>("EventNomal", consumSprites, consumNames, consums);
        EventRareGetCtrl eventRare = EventPanel<EventRareGetCtrl>("EventRare", consumSprites, consumNames, consums);
        eventRare._buttonAds = Btn("EventRareAdsButton", eventRare.transform, eventRare.BtnAds);

        UpgradeCtrl upgrade = Add<UpgradeCtrl>("UpgradePanel", null);
        // Shop items are named by prefix and idx, Machine1 to Machine5 here, each showing a sprite
        // named after itself. After the label come price, price growth and whether the ads button
        // shows.
        ItemSystem computer = ShopItem<ItemSystem>("Machine", upgrade.transform, newItem, 1, "컴퓨터", 100, 15, true);
        computer._bonus.clickBonusPoint = 5;
        ItemSystem server = ShopItem<ItemSystem>("Machine", upgrade.transform, newItem, 2, "서버", 500, 20, false);
        server._bonus.tickBonusPoint = 5;
        // _pItem and _pLevel link server to computer with level 1; security and the cat link to
        // server the same way.
        server._pItem = computer;
        server._pLevel = 1;
        ItemSystem security = ShopItem<ItemSystem>("Machine", upgrade.transform, newItem, 3, "보안", 2000, 25, false);
        security._bonus.feverBonusDurationTime = 0.5f;
        security._pItem = server;
        security._pLevel = 1;
        security._fwTickCount = 1;
        security._maxLevel = 10;
        ItemSystem gps = ShopItem<ItemSystem>("Machine", upgrade.transform, newItem, 4, "GPS", 10000, 30, false);
        // The only negative bonus in the scene, applied to tick time.
        gps._bonus.tickBonusTime = -0.1f;
        gps._maxLevel = 1;
        ItemSystem internet = ShopItem<ItemSystem>("Machine", upgrade.transform, newItem, 5, "인터넷", 50000, 30, false);
        internet._bonus.tickBonusPoint = 20;
        internet._bonus.clickBonusPoint = 20;

        PetCtrl pet = Add<PetCtrl>("PetPanel", null);
        // The dog is set up inline on the returned item and has no ads button, while the cat shows
        // one.
        ShopItem<ItemPet1>("Pet", pet.transform, newItem, 1, "강아지", 1000, 20, false)._bonus.clickBonusPoint = 10;
        ItemPet1 cat = ShopItem<ItemPet1>("Pet", pet.transform, newItem, 2, "고양이", 3000, 20, true);
        cat._bonus.tickBonusPoint = 10;
        cat._pItem = server;
        cat._pLevel = 1;

        CostumeCtrl costume = Add<CostumeCtrl>("CostumePanel", null);
        ItemCostume1 hoodie = Costume(costume.transform, newItem, 1, "후드티", 500, 20, false);
        hoodie._bonus.clickBonusPoint = 2;
        datas._firstCostume = hoodie;
        Costume(costume.transform, newItem, 2, "정장", 2000, 20, true)._bonus.tickBonusPoint = 5;
        ItemCostume1 mask = Costume(costume.transform, newItem, 3, "해커 마스크", 5000, 30, true);
        mask._bonus.feverBonusDurationTime = 1f;
        mask._maxLevel = 5;

        PhoneCtrl phone = Add<PhoneCtrl>("PhonePanel", null);
        Btn("PhoneCharacterButton", phone.transform, () => navi.BtnphoneCharacterOpen());
        Btn("PhoneSettingButton", phone.transform, () => navi.BtnphoneSettingOpen());
        Btn("PhoneEMPButton", phone.transform, () => navi.BtnphoneEmpOpen());
        Btn("PhoneLOLButton", phone.transform, () => navi.BtnphoneLOLOpen());
        Btn("PhoneCOMButton", phone.transform, () => navi.BtnphoneCOMOpen());
        Btn("PhoneHomeButton", phone.transform, () => navi.BtnPhoneHome());

        PhoneCharacterCtrl phoneCharacter = Add<PhoneCharacterCtrl>("PhoneCharacterPanel", null);
        CCharacterDataManager sheet = Add<CCharacterDataManager>("CharacterData", phoneCharacter.transform);
        // Read from CharacterData.json in the program's base directory; File.ReadAllText throws if
        // the file is missing, which stops the scene build.
        sheet._CharacterAllItemData = new TextAsset(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CharacterData.json")));
        sheet._CharacterImage = Picture("CharacterImage", sheet.transform, "Character1");
        // Eighteen names give eighteen labels, e.g. CharacterGoldText; _characterDataText keeps
        // this order, so index 5 holds the Gold label.
        string[] stats = { "Name", "Level", "Exp", "SkillPoint", "Damage", "Gold", "ClickGoldUp", "AutoGoldUp", "Dia", "WarningValue", "MaxWarningValue", "WarningUpPoint", "WarningDownSpeed", "FeverValue", "MaxFeverValue", "FeverUpPoint", "FeverDownPoint", "FeverDownSpeed" };
        sheet._characterDataText = stats.Select(stat => Label("Character" + stat + "Text", sheet.transform)).ToArray();

        PhoneSettingCtrl phoneSetting = Add<PhoneSettingCtrl>("PhoneSettingPanel", null);
        PhoneEMPCtrl phoneEMP = Add<PhoneEMPCtrl>("PhoneEMPPanel", null);
        // Both one-time items cost 3000 and use idx 1 from OneTimeItem; only their bonuses differ.
        OneTimeItem<ItemEMP>("EMP", phoneEMP.transform, newItem)._bonus.tickBonusPoint = 10;
        PhoneLOLCtrl phoneLOL = Add<PhoneLOLCtrl>("PhoneLOLPanel", null);
        OneTimeItem<ItemLOL>("LOL", phoneLOL.transform, newItem)._bonus.clickBonusPercent = 50f;
        PhoneCOMCtrl phoneCOM = Add<PhoneCOMCtrl>("PhoneCOMPanel", null);
        IceBoxCtrl iceBox = Add<IceBoxCtrl>("IceBoxPanel", null);
        QuitCtrl quit = Add<QuitCtrl>("QuitPanel", null);
        Btn("QuitYesButton", quit.transform, () => navi.BtnAppQuit());
        // No goes back the same way as BackButton on Main.
        Btn("QuitNoButton", quit.transform, () => navi.BackSpace());

        // Built after every hacker panel but before navi, so its PhoneMenuManager also comes
        // before GameNaviManager in object order.
        ClassicScene();

        navi = Add<CGameNaviManager>("GameNaviManager", null);
        navi._iceBoxCtrl = iceBox;
        navi._costumeCtrl = costume;
        navi._upgradeCtrl = upgrade;
        navi._petCtrl = pet;
        navi._quitCtrl = quit;
        navi._itemGetCtrl = itemGet;
        navi._eventNomalGetCtrl = eventNomal;
        navi._eventRareGetCtrl = eventRare;
        navi._itemNweGetCtrl = newItem;
        navi._phoneCtrl = phone;
        navi._phoneCharacterCtrl = phoneCharacter;
        navi._phoneSettingCtrl = phoneSetting;
        navi._phoneEMPCtrl = phoneEMP;
        navi._phoneLOLCtrl = phoneLOL;
        navi._phoneCOMCtrl = phoneCOM;
    }

    /// <summary>
    /// A shop item. Each item class declares its level, price text, growth and buttons under the
    /// same names, and they are set by those names, as the inspector does.
    /// </summary>
    static T ShopItem<T>(string name, Transform panel, ItemNweGetCtrl newItem, int idx, string itemName, double price, int growth, bool isAds) where T : Item, new()
    {
        // Name plus idx, so items of one class become Machine1, Machine2 and so on; the image's
        // sprite takes that same name.
        T item = Add<T>(name + idx, panel);
        item._itemImage = Picture(item.name + "Image", item.transform, item.name);
        item._itemNameText = Label(item.name + "Name", item.transform, itemName);
        item._itemNewPanel = newItem;
        item._statText = Label(item.name + "Stat", item.transform);
        // Handler binds each button to the item's own BtnPrice or BtnAds method, found by name.
        item._buttonPrice = Btn(item.name + "PriceButton", item.transform, Handler(item, "BtnPrice"));
        item._buttonAds = Btn(item.name + "AdsButton", item.transform, Handler(item, "BtnAds"));
        // The ads button always exists but shows only when isAds is true; _isAds keeps the same
        // flag.
        item._buttonAds.gameObject.SetActive(isAds);
        item._isAds = isAds;
        item._price = price;
        // _levelInfo is read by reflection and its idx written on the object it holds.
        Set(typeof(T).GetField("_levelInfo").GetValue(item), "idx", idx);
        Set(item, "_calculatPrice", growth);
        Set(item, "_levelText", Label(item.name + "Level", item.transform));
        // The price label is a child of the price button, not of the item.
        Set(item, "_priceButtonText", Label(item.name + "Price", item._buttonPrice.transform));
        return item;
    }

    /// <summary>
    /// ItemEMP and ItemLOL declare their fields alike.
    /// </summary>
    static T OneTimeItem<T>(string name, Transform panel, ItemNweGetCtrl newItem) where T : MonoBehaviour, new()
    {
        T item = Add<T>(name, panel);
        Set(item, "_itemImage", Picture(name + "Image", item.transform, name));
        Set(item, "_itemNameText", Label(name + "Name", item.transform, name));
        Set(item, "_itemNewPanel", newItem);
        // The buy button calls the item's BtnItemBuy, found by name.
        Set(item, "_buttonPrice", Btn(name + "BuyButton", item.transform, Handler(item, "BtnItemBuy")));
        // Set passes the value as given, so 3000.0 is a double and the _price field it lands in
        // must take one.
        Set(item, "_price", 3000.0);
        Set(item, "_idx", 1);
        return item;
    }

    /// <summary>
    /// EventNomalGetCtrl and EventRareGetCtrl declare their fields alike.
    /// </summary>
    static T EventPanel<T>(string name, Sprite[] sprites, string[] names, ItemConsum1[] consums) where T : MonoBehaviour, new()
    {
        // Each event panel is a root, e.g. EventNomalGetPanel, holding one image and one text that
        // Set stores in the plural-named fields.
        T panel = Add<T>(name + "GetPanel", null);
        Set(panel, "_itemImages", Picture(name + "ItemImage", panel.transform, null));
        Set(panel, "_itemTexts", Label(name + "ItemText", panel.transform));
        Set(panel, "_itemSprites", sprites);
        Set(panel, "_itemnames", names);
        Set(panel, "_consum", consums);
        return panel;
    }

    /// <summary>
    /// A costume got by video waits out its cooldown under a cover panel.
    /// </summary>
    static ItemCostume1 Costume(Transform panel, ItemNweGetCtrl newItem, int idx, string itemName, double price, int growth, bool isAds)
    {
        // Costumes go through ShopItem with the prefix Costume, so they are named Costume1 to
        // Costume3.
        ItemCostume1 item = ShopItem<ItemCostume1>("Costume", panel, newItem, idx, itemName, price, growth, isAds);
        item._buttonChange = Btn(item.name + "ChangeButton", item.transform, item.BtnButtonChangeCostume);
        item._changeCoverPanel = Label(item.name + "Equipped", item.transform, "착용 중").gameObject;
        // The cover starts hidden and the cool time text is its child, so both show only once the
        // cover is turned on.
        item._usedCoverPanel = Picture(item.name + "Cover", item.transform, null, false).gameObject;
        item._usedTimeText = Label(item.name + "CoolTime", item._usedCoverPanel.transform);
        item._coolTime = 60;
        return item;
    }
}
