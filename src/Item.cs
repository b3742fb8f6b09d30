/*
 * Start looks up the managers by object name and initializes ads for an item sold by video. A gold
 * purchase goes through ItemBuy, and a video purchase through ShowAds, whose outcome reaches the
 * virtual HandleShowResult. ShowStatText turns _bonus into the shop's stat text.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

/// <summary>
/// Base of the shop items (machines, pets, costumes): buying with gold or a rewarded video, the
/// button states and the stat text.
/// </summary>
public class Item : MonoBehaviour
{
    public Image _itemImage;
    public Text _itemNameText;
    public ItemNweGetCtrl _itemNewPanel;

    public Button _buttonPrice;
    public Button _buttonAds;

    public bool _isAds;

    public double _price;

    public DataBonus _bonus = new DataBonus();

    public int _coolTime;
    public GameObject _usedCoverPanel;
    public Text _usedTimeText;

    public Text _statText;

    protected CGameManager1 _gameManager;
    protected CGameNaviManager _gameNavManager;
    protected CGoogleManager _googleManager;

    public virtual void Start()
    {
        // GameObject.Find returns only active objects, so each of these must be active when Start
        // runs, or the call throws.
        _gameManager = GameObject.Find("GameManager").GetComponent<CGameManager1>();
        _gameNavManager = GameObject.Find("GameNaviManager").GetComponent<CGameNaviManager>();
        _googleManager = GameObject.Find("GoogleManager").GetComponent<CGoogleManager>();
        CAdsManager adsManager = GameObject.Find("AdsManager").GetComponent<CAdsManager>();

        if (Advertisement.isSupported && !Advertisement.isInitialized && _isAds)
        {
            Advertisement.Initialize(adsManager._androidGameId, adsManager._testMode);
        }
    }

    public void ItemBuy(double price)
    {
        // A price of 500 becomes GoldImport(-500); no balance check happens here.
        _gameManager.GoldImport(-price);
    }

    public void ShowAds()
    {
        ShowOptions options = new ShowOptions();
        // HandleShowResult is empty here, so only a subclass that overrides it acts on the
        // outcome.
        options.resultCallback = HandleShowResult;
        Advertisement.Show("rewardedVideo", options);
    }

    public virtual void HandleShowResult(ShowResult result)
    {
    }

    public virtual void UsedItem()
    {
    }

    public void IsButtonUsed(Button btn, bool active)
    {
        btn.interactable = active;
    }

    /// <summary>
    /// The stat that the level after this one gives.
    /// </summary>
    public int GetStatAdd(int stat, int level)
    {
        // The result scales linearly with the level: a stat of 5 gives 5 at level 0 and 15 at
        // level 2.
        return stat * (level + 1);
    }

    public float GetStatAdd(float stat, int level)
    {
        return stat * (level + 1);
    }

    /// <summary>
    /// A line for each bonus that GetStatAdd gives for that level, where it is not zero.
    /// </summary>
    public void ShowStatText(int level)
    {
        string text = string.Empty;
        // Each field picks the overload that matches its type and reaches StatLine as a float; for
        // example, a tickBonusTime of 2 at level 1 shows 4 followed by 초.
        text += StatLine("자동 골드 +", GetStatAdd(_bonus.tickBonusPoint, level), string.Empty);
        text += StatLine("자동 골드 +", GetStatAdd(_bonus.tickBonusPercent, level), "%");
        text += StatLine("자동 시간 ", GetStatAdd(_bonus.tickBonusTime, level), "초");
        text += StatLine("클릭 골드 +", GetStatAdd(_bonus.clickBonusPoint, level), string.Empty);
        text += StatLine("클릭 골드 +", GetStatAdd(_bonus.clickBonusPercent, level), "%");
        text += StatLine("피버 시간 +", GetStatAdd(_bonus.feverBonusDurationTime, level), "초");
        text += StatLine("경고 시간 +", GetStatAdd(_bonus.warningBonusDurationTime, level), "초");
        text += StatLine("이벤트 시간 +", GetStatAdd(_bonus.boxEventTime, level), "초");
        // TrimEnd removes the newline after the last line; if every bonus is zero, the text is
        // empty.
        _statText.text = text.TrimEnd('\n');
    }

    string StatLine(string name, float stat, string unit)
    {
        return stat == 0f ? string.Empty : name + stat + unit + "\n";
    }
}
