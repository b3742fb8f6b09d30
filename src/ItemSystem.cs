/*
 * Runs a levelled machine item built on the Item base class, with an optional level cap. Each
 * frame the price button is enabled only while gold covers the compounded price and the linked
 * ItemSystem has reached _pLevel. At the cap the button is disabled and the price label reads MAX
 * LV. A purchase or a finished rewarded video adds bonuses scaled by the level before the raise,
 * may set a fever count, then raises and saves the level.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class ItemSystem : Item
{
    public DataMachineInfo _levelInfo = new DataMachineInfo();
    public Text _levelText;
    public Text _priceButtonText;
    public ItemSystem _pItem;
    public int _calculatPrice;
    public int _pLevel;
    public int _fwTickCount;
    public int _maxLevel;

    bool isBtnShow;

    public override void Start()
    {
        base.Start();
        _levelInfo.level = _gameManager.GetMachineLevel(_levelInfo.idx);
        
        ShowBtnPrice();
        ShowLevelText(_levelInfo.level);

        ShowStatText(_levelInfo.level);
    }

    void Update()
    {
        // A _maxLevel of 0 or less means there is no cap. At the cap, both buttons are disabled
        // and the stats are shown for the current level.
        if (_maxLevel <= _levelInfo.level && _maxLevel > 0)
        {
            isBtnShow = false;
            IsButtonUsed(_buttonAds, isBtnShow);
            _priceButtonText.text = "MAX LV";
            ShowStatText(_levelInfo.level - 1);
        }
        else 
        {
            if (_isAds)
            {
                IsButtonUsed(_buttonAds, Advertisement.IsReady("rewardedVideo"));
            }

            // No linked item counts as level 0. For example, _pLevel 2 with the linked item at
            // level 1 keeps the button disabled.
            isBtnShow = _gameManager.GetTotalGold() >= calculatPrice(_levelInfo.level) &&
                (_pItem == null ? 0 : _pItem._levelInfo.level) >= _pLevel;
            ShowStatText(_levelInfo.level);
        }
        // This is applied in both branches, so at the cap the price button stays disabled whatever
        // the gold.
        IsButtonUsed(_buttonPrice, isBtnShow);
    }
    public void BtnAds()
    {
        ShowAds();
    }

    public void BtnPrice()
    {
        ItemBuy(calculatPrice(_levelInfo.level));
        UsedItem();
    }

    public override void HandleShowResult(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
            UsedItem();
        }
    }

    public override void UsedItem()
    {
        // GetStatAdd receives the level before the increment below, so the first purchase passes
        // level 0.
        _gameManager.SetTickBonuse(GetStatAdd(_bonus.tickBonusPoint, _levelInfo.level), GetStatAdd(_bonus.tickBonusPercent, _levelInfo.level), GetStatAdd(_bonus.tickBonusTime, _levelInfo.level));
        _gameManager.SetClickBonuse(GetStatAdd(_bonus.clickBonusPoint, _levelInfo.level), GetStatAdd(_bonus.clickBonusPercent, _levelInfo.level));

        // A value of zero or less leaves the fever count data untouched.
        if (_fwTickCount > 0)
        {
            _gameManager.SetFeverCountData(_fwTickCount);
        }

        _levelInfo.level += 1;
        _gameManager.MachineLevelUp(_levelInfo);
        ShowLevelText(_levelInfo.level);
        // At the cap, the next Update replaces this price text with MAX LV.
        ShowBtnPrice();

        // Only the first level announces a new item, and index 1 never does.
        if (_levelInfo.level == 1 && _levelInfo.idx != 1)
        {
            _itemNewPanel.SetItem(_itemImage, _itemNameText.text);
            _gameNavManager.BtnNewItemGetOpen();
            _googleManager.GooglePlayGamesAchievementCheck("sys_" + _levelInfo.idx);
        }
    }

    double calculatPrice(int level)
    {
        double tempPrice = _price;

        for (int i = 0; i < level; i++)
        {
            tempPrice += tempPrice * (_calculatPrice * 0.01);
        }
        return System.Math.Ceiling(tempPrice);
    }
    void ShowBtnPrice() 
    {
        double tempCarc = calculatPrice(_levelInfo.level);

        string _sTemp = string.Format("{0:n0}", tempCarc);

        _priceButtonText.text = _sTemp + "원";
    }

    void ShowLevelText(int level)
    {
        if (level <= 0)
        {
            _levelText.gameObject.SetActive(false);
        }
        else 
        {
            _levelText.text = "Lv." + level;
            _levelText.gameObject.SetActive(true);
        }
    }
}
