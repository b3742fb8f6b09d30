/*
 * Offers a rare reward that is granted only after a rewarded video is watched to the end. Opening
 * the panel draws one of four consumables and a count of 5 to 9 into fields and previews them.
 * BtnAds plays the ad and hides its button, and the result callback adds the kept count to the
 * total the game manager stores.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
public class EventRareGetCtrl : MonoBehaviour
{
    public Image _itemImages;
    public Text _itemTexts;

    public Sprite[] _itemSprites;
    public string[] _itemnames;

    public Button _buttonAds;

    public ItemConsum1[] _consum;

    protected CGameManager1 _gameManager;
    protected CAdsManager _adsManager;
    protected CGameNaviManager _navManager;

    int _ranItem;
    int _ranCnt;

    DataConsumCount _consumInfo = new DataConsumCount();

    // Start is called before the first frame update
    void Start()
    {
        _gameManager = GameObject.Find("GameManager").GetComponent<CGameManager1>();
        _adsManager = GameObject.Find("AdsManager").GetComponent<CAdsManager>();
        _navManager = GameObject.Find("GameNaviManager").GetComponent<CGameNaviManager>();

        if (Advertisement.isSupported && !Advertisement.isInitialized)
        {
            Advertisement.Initialize(_adsManager._androidGameId, _adsManager._testMode);
        }
    }

    private void Update()
    {
        _buttonAds.interactable = (Advertisement.IsReady("rewardedVideo"));
    }

    public void init()
    {
        gameObject.transform.gameObject.SetActive(false);
        RectTransform _rect = gameObject.transform.GetComponent<RectTransform>();
        _rect.localPosition = Vector2.zero;
    }

    public void PanelSetActive(bool _setActive)
    {
        transform.gameObject.SetActive(_setActive);
        if (_setActive)
        {
            // The button is shown again on each opening because BtnAds hides it after one ad.
            _buttonAds.gameObject.SetActive(true);

            _consumInfo = new DataConsumCount();
            // The weights match the free panel: 0 to 2 picks item 0, 3 to 5 item 1, 6 to 7 item 2,
            // and 8 to 9 item 3.
            int _ran = UnityEngine.Random.Range(0, 10);

            if (_ran < 3)
            {
                _ranItem = 0;
            }
            else if (_ran >= 3 && _ran < 6)
            {
                _ranItem = 1;
            }
            else if (_ran >= 6 && _ran < 8)
            {
                _ranItem = 2;
            }
            else if (_ran >= 8 && _ran < 10)
            {
                _ranItem = 3;
            }
            _ranCnt = UnityEngine.Random.Range(5, 10);
            GetItem();
        }
    }

    public void BtnAds()
    {
        ShowOptions options = new ShowOptions();
        options.resultCallback = HandleShowResult;
        Advertisement.Show("rewardedVideo", options);
        _buttonAds.gameObject.SetActive(false);
    }

    void HandleShowResult(ShowResult result)
    {
        // A skipped or failed ad grants nothing, and because the button is hidden there is no
        // retry until the panel is reopened.
        if (result == ShowResult.Finished)
        {
            SetItem();
        }
    }

    public void GetItem()
    {
        _itemImages.sprite = _itemSprites[_ranItem];
        _itemTexts.text = _itemnames[_ranItem] + " X " + _ranCnt;
    }

    public void SetItem()
    {
        _consumInfo.idx = _consum[_ranItem]._consumInfo.idx;
        _consumInfo.count = _gameManager.GetConsumCount(_consumInfo.idx);
        // Uses the item and count kept since the panel opened; for example, a stored 3 plus a
        // count of 7 writes 10.
        _consumInfo.count += _ranCnt;
        _gameManager.ConsumCountUp(_consumInfo);
    }
}
