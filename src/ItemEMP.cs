/*
 * Sells a one-time item. The buy button shows only until the game manager records the index as
 * owned, and it can be pressed only while total gold reaches the price. Buying passes the negated
 * price to GoldImport, records ownership, adds the item's tick and click bonuses, opens the
 * new-item panel with this item and reports the achievement keyed by the index.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemEMP : MonoBehaviour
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
        isGet = _gameManager.GetIsEmp(_idx);
        SetButton(!isGet);
    }

    // Update is called once per frame
    void Update()
    {
        // isGet is set only in Start, so after a purchase this branch keeps polling, and the
        // GetIsEmp check is what hides the button.
        if (!isGet)
        {
            SetButton(!_gameManager.GetIsEmp(_idx));
            IsButtonUsed(_gameManager.GetTotalGold() >= _price);
        }
    }

    public void BtnItemBuy()
    {
        _gameManager.GoldImport(-_price);
        _gameManager.EmpAdd(_idx);
        _gameManager.SetTickBonuse(_bonus.tickBonusPoint, _bonus.tickBonusPercent, _bonus.tickBonusTime);
        _gameManager.SetClickBonuse(_bonus.clickBonusPoint, _bonus.clickBonusPercent);
        _itemNewPanel.SetItem(_itemImage, _itemNameText.text);
        _gameNavManager.BtnNewItemGetOpen();
        _googleManager.GooglePlayGamesAchievementCheck("mr_" + _idx);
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
