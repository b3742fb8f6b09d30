/*
 * Runs a levelled pet upgrade bought either with gold or by watching a rewarded video. Start loads
 * the saved level and shows the current price. Each level-up raises the level, saves it through
 * the game manager and refreshes the label and price. In gold mode the button is enabled each
 * frame only while total gold reaches the price for the current level.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class ItemPet : MonoBehaviour
{
    public DataPetInfo _itemInfo = new DataPetInfo();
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
        _itemInfo.level = _gameManager.GetPetLevel(_itemInfo.idx);
        // At level 0 the label is left as it was set in the editor.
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
            IsButtonUsed(btnPrice, _gameManager.GetTotalGold() >= calculatPrice(_itemInfo.level));
        }
    }

    public void BtnClicked()
    {
        if (!_isAds)
        {
            // The price is charged at the current level, before LevelUp raises it.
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
        _gameManager.PetLevelUp(_itemInfo);
        ShowLevelText(_itemInfo.level);
        textPrice.text = calculatPrice(_itemInfo.level).ToString();
    }

    void IsButtonUsed(Button btn, bool active)
    {
        btn.interactable = active;
    }

    /// <summary>
    /// Compounds _calculatPrice percent per level on _price. With 100 and 10, level 2 goes 100,
    /// 110, 121 and returns 121; level 3 reaches 133.1, which rounds up to 134; level 0 returns
    /// _price.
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
