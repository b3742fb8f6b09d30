/*
 * Grants a timed bonus either for gold or for a watched rewarded video, chosen by _isAds. Each
 * frame enables the button for that mode. A click either passes the negated fixed price to
 * GoldImport and applies the bonus at once, or plays the ad and applies the bonus only when the ad
 * finishes. Applying adds the tick and click bonuses and hands the cool-time panel, text, duration
 * and object name to the game manager.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class ItemIceBox : MonoBehaviour
{
    public DataBonus _itemInfo = new DataBonus();

    public GameObject _useTimePanel;
    public Text _useCoolTime;

    public Button btnAds;
    public Button btnPrice;

    public bool _isAds;

    public int _price;
    public int _coolTime;

    private CGameManager1 _gameManager;
    private CAdsManager _adsManager;
    // Start is called before the first frame update
    void Start()
    {
        _gameManager = GameObject.Find("GameManager").GetComponent<CGameManager1>();
        _adsManager = GameObject.Find("AdsManager").GetComponent<CAdsManager>();

        // Only the ad variant starts the SDK, and only when the platform supports it and it is not
        // already started.
        if (Advertisement.isSupported && !Advertisement.isInitialized && _isAds)
        {
            Advertisement.Initialize(_adsManager._androidGameId, _adsManager._testMode);
        }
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
            IsButtonUsed(btnPrice, _gameManager.GetTotalGold() >= _price);
        }
    }

    public void BtnClicked()
    {
        if (!_isAds)
        {
            _gameManager.GoldImport(-_price);
            UsedItem();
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
            UsedItem();
        }
    }
    void UsedItem()
    {
        _gameManager.SetTickBonuse(_itemInfo.tickBonusPoint, _itemInfo.tickBonusPercent, _itemInfo.tickBonusTime);
        _gameManager.SetClickBonuse(_itemInfo.clickBonusPoint, _itemInfo.clickBonusPercent);
        _gameManager.UseItem(_useTimePanel, _useCoolTime, _coolTime, gameObject.name);
    }

    void IsButtonUsed(Button btn , bool active)
    {
        btn.interactable = active;
    }
}
