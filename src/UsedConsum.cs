/*
 * Drives a consumable use button with a cooldown fill. Each frame the count label is refreshed
 * from the game manager and the cooldown is advanced. Using the item lowers the stored count by
 * one, never below 0, turns on its tick or click buff, and starts the cooldown on this button and
 * on the linked _setItem. When the cooldown ends, the buffs are reset to 0 and the button
 * re-enables only if any stock remains.
 */
using UnityEngine;
using UnityEngine.UI;

public class UsedConsum : MonoBehaviour
{
    public Image _fillImage;
    public Text _countText;
    public ItemConsum1 _itemConsum;
    public float _coolTime;

    float _tempCollTime;
    float _lateTime;

    private CGameManager1 _gameManager;
    Button _myButton;

    public bool _isTickBuff;
    public bool _isClickBuff;

    public UsedConsum _setItem;

    DataConsumCount _consumInfo = new DataConsumCount();
    // Start is called before the first frame update
    void Start()
    {
        _consumInfo.idx = _itemConsum._consumInfo.idx;
        _gameManager = GameObject.Find("GameManager").GetComponent<CGameManager1>();
        // The full duration is kept as the divisor for the fill ratio.
        _lateTime = _coolTime;
        _myButton = GetComponent<Button>();
        ShowCountText();
    }

    // Update is called once per frame
    void Update()
    {
        ShowCountText();
        FillSet();
    }

    public void BtnUsedItem()
    {
        _myButton.interactable = false;
        _tempCollTime = _coolTime;

        _setItem.SetItemUsed();

        // _consumInfo.count was refreshed from the manager in the last Update, so this lowers the
        // current stored count.
        _consumInfo.count -= 1;

        if (_consumInfo.count < 0) 
        {
            _consumInfo.count = 0;
        }

        _gameManager.ConsumCountUp(_consumInfo);

        if (_isTickBuff)
        {
            _gameManager.SetConsumTick(_itemConsum._tickBuffPercent);
        }
        if (_isClickBuff)
        {
            _gameManager.SetConsumClick(_itemConsum._clickBuffPercent);
        }
    }

    public void SetItemUsed() 
    {
        _myButton.interactable = false;
        _tempCollTime = _coolTime;
    }

    void FillSet()
    {
        if (_tempCollTime > 0)
        {
            _tempCollTime -= Time.deltaTime;

            if (_tempCollTime < 0)
            {
                _tempCollTime = 0;
                _myButton.interactable = (_gameManager.GetConsumCount(_consumInfo.idx) > 0);
                _fillImage.fillAmount = 0;
                if (_isTickBuff)
                {
                    _gameManager.SetConsumTick(0);
                }
                if (_isClickBuff)
                {
                    _gameManager.SetConsumClick(0);
                }
            }
            else
            {
                // The fill grows as time passes; for example, a 10 second cooldown with 2.5
                // seconds left gives 0.75.
                _fillImage.fillAmount = 1 - ((_tempCollTime) / _lateTime);
            }
        }
        else
        {
            _myButton.interactable = (_gameManager.GetConsumCount(_consumInfo.idx) > 0);
        }
    }

    void ShowCountText() 
    {
        _consumInfo.count = _gameManager.GetConsumCount(_consumInfo.idx);

        _countText.text = "X " + _consumInfo.count;

    }
}
