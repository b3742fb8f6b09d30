/*
 * Runs a levelled machine upgrade bought with gold or by watching a rewarded video. Start loads
 * the saved level and price. A level-up raises the level, saves it through MachineLevelUp and
 * refreshes the label and price. In gold mode the button is enabled only while gold reaches the
 * current-level price and the linked ItemUpgrade has reached _pLevel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class ItemUpgrade : MonoBehaviour
{
    public DataMachineInfo _itemInfo = new DataMachineInfo();
    public DataBonus _bonusInfo = new DataBonus();

    public GameObject _useTimePanel;
    public Text _useCoolTime;

    public Text _levelText;

    public Button btnAds;
    public Button btnPrice;

    public bool _isAds;

    public Text textPrice;

    public int _price;
    public int _calculatPrice;
    public int _coolTime;

    public ItemUpgrade _pItem;
    public int _pLevel;

    private CGameManager1 _gameManager;
    private CAdsManager _adsManager;
    // Start is called before the first frame update
    void Start()
    {
        _gameManager = GameObject.Find("GameManager").GetComponent<CGameManager1>();
        _adsManager = GameObject.Find("AdsManager").GetComponent<CAdsManager>();

        if (Advertisement.isSupported && !Advertisement.isInitialized && _isAds)
        {
            Advertisement.Initialize(_adsManager._androidGameId, _adsManager._testMode);
        }
        _itemInfo.level = _gameManager.GetMachineLevel(_itemInfo.idx);
        if (_itemInfo.level > 0) 
        {
            ShowLevelText(_itemInfo.level);
        }
        textPrice.text = calculatPrice(_itemInfo.level).ToString();
    }

    // Update is called once per frame
    void Update()
    {
        if (_isAds)
        {
            IsButtonUsed(btnAds, Advertisement.IsReady("rewardedVideo"));
        }
        else
        {
            // No linked item counts as level 0, so this gate passes only when _pLevel is 0 or
            // less.
            IsButtonUsed(btnPrice, _gameManager.GetTotalGold() >= calculatPrice(_itemInfo.level) && (_pItem == null ? 0 : _pItem._itemInfo.level) >= _pLevel);
        }
    }

    public void BtnClicked()
    {
        if (!_isAds)
        {
            // The current-level price is taken before LevelUp raises it. For example, _price 200
            // with 5 percent costs 200 at level 0 and 210 at level 1.
            _gameManager.GoldImport(-calculatPrice(_itemInfo.level));
            LevelUp();
        }
        else 
        {
            ShowOptions options = new ShowOptions();
            options.resultCallback = HandleShowResult;
            Advertisement.Show("rewardedVideo", options);
        }
    }
    /// <summary>
    /// Only a finished ad levels up; a skipped or failed one changes nothing.
    /// </summary>
    void HandleShowResult(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
            LevelUp();
        }
    }

    void LevelUp()
    {
        _itemInfo.level += 1;
        _gameManager.MachineLevelUp(_itemInfo);
        ShowLevelText(_itemInfo.level);
        textPrice.text = calculatPrice(_itemInfo.level).ToString();
    }

    void IsButtonUsed(Button btn, bool active)
    {
        btn.interactable = active;
    }

    /// <summary>
    /// The result is rounded up and then cast to int; for example, 200 at 5 percent reaches 220.5
    /// at level 2, which becomes 221.
    /// </summary>
    int calculatPrice(int level)
    {
        double tempPrice = _price;

        for (int i = 0; i < level; i++) 
        {
            tempPrice += tempPrice * (_calculatPrice * 0.01);
        }
        return (int)System.Math.Ceiling(tempPrice);
    }
    void ShowLevelText(int level)
    {
        _levelText.text = "Lv." + level;
        _levelText.gameObject.SetActive(true);
    }
}
