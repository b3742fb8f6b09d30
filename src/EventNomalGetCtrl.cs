/*
 * Runs a free reward panel. Each PanelSetActive(true) draws one of four consumables and a count of
 * one or two, adds that count to the total the game manager stores, and shows the item's sprite
 * and name. The sprite, name and _consum arrays share one index, so each needs four entries in
 * matching order.
 */
using UnityEngine;
using UnityEngine.UI;
public class EventNomalGetCtrl : MonoBehaviour
{
    public Image _itemImages;
    public Text _itemTexts;

    public Sprite[] _itemSprites;
    public string[] _itemnames;

    public ItemConsum1[] _consum;

    protected CGameManager1 _gameManager;
    DataConsumCount _consumInfo = new DataConsumCount();

    // Awake runs as soon as the panel is first active, so the manager is found before GetItem
    // even when init hid the panel before its first frame.
    void Awake()
    {
        _gameManager = GameObject.Find("GameManager").GetComponent<CGameManager1>();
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
            GetItem();
        }
    }

    public void GetItem() 
    {
        // Integer Range excludes the upper bound, so _ran is 0 to 9. Items 0 and 1 get 30% each
        // and items 2 and 3 get 20% each; for example, 7 picks item 2.
        int _ran = UnityEngine.Random.Range(0, 10);
        int _ranItem = 0;

        if (_ran < 3)
        {
            _ranItem = 0;
        }
        else if(_ran >= 3 && _ran < 6)
        {
            _ranItem = 1;
        }
        else if(_ran >= 6 && _ran < 8)
        {
            _ranItem = 2;
        }
        else if (_ran >= 8 && _ran < 10)
        {
            _ranItem = 3;
        }

        int _ranCnt = UnityEngine.Random.Range(1, 3);
        _consumInfo = new DataConsumCount();
        _consumInfo.idx = _consum[_ranItem]._consumInfo.idx;
        _consumInfo.count = _gameManager.GetConsumCount(_consumInfo.idx);
        // For example, a stored count of 4 plus a draw of 2 writes back 6.
        _consumInfo.count += _ranCnt;
        _gameManager.ConsumCountUp(_consumInfo);

        _itemImages.sprite = _itemSprites[_ranItem];
        _itemTexts.text = _itemnames[_ranItem] + (_ranCnt > 1 ? " X " + _ranCnt : string.Empty);
    }
  
}
