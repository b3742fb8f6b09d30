/*
 * Sells a one-time item whose ownership the game manager tracks through GetIsLol and LolAdd. The
 * buy button shows until the index is owned and can be pressed only while total gold reaches the
 * price. Buying passes the negated price to GoldImport, records the index, adds the tick and click
 * bonuses, opens the new-item panel and reports the achievement for this index.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemLOL : MonoBehaviour
{
    private CGameManager1 _gameManager;
    private CGameNaviManager _gameNavManager;
    private CGoogleManager _googleManager;
    public ItemNweGetCtrl _itemNewPanel;

    public Image _itemImage;
    public Text _itemNameText;

    public Button _buttonPrice;

    public double _price;

    public int _idx;

    public DataBonus _bonus = new DataBonus();

    private bool isGet;
    
    // Start is called before the first frame update
    void Start()
    {
        _gameManager = GameObject.Find("GameManager").GetComponent<CGameManager1>();
        _gameNavManager = GameObject.Find("GameNaviManager").GetComponent<CGameNaviManager>();
        _googleManager = GameObject.Find("GoogleManager").GetComponent<CGoogleManager>();
        isGet = _gameManager.GetIsLol(_idx);
        // An item already owned at Start keeps its button hidden for good, since Update does no
        // work once isGet is true.
        SetButton(!isGet);
    }
    
    // Update is called once per frame
    void Update()
    {
        if (!isGet)
        {
            SetButton(!_gameManager.GetIsLol(_idx));
            IsButtonUsed(_gameManager.GetTotalGold() >= _price);
        }
    }

    public void BtnItemBuy()
    {
        _gameManager.GoldImport(-_price);
        _gameManager.LolAdd(_idx);
        _gameManager.SetTickBonuse(_bonus.tickBonusPoint, _bonus.tickBonusPercent, _bonus.tickBonusTime);
        _gameManager.SetClickBonuse(_bonus.clickBonusPoint, _bonus.clickBonusPercent);
        _itemNewPanel.SetItem(_itemImage, _itemNameText.text);
        _gameNavManager.BtnNewItemGetOpen();
        _googleManager.GooglePlayGamesAchievementCheck("lol_" + _idx);
    }

    void SetButton(bool active)
    {
        _buttonPrice.gameObject.SetActive(active);
    }

    public void IsButtonUsed(bool active)
    {
        _buttonPrice.interactable = active;
    }
}
