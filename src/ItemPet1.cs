/*
 * Runs a levelled pet item built on the Item base class. Each frame the price button is enabled
 * only while gold covers the compounded price and a linked ItemSystem has reached _pLevel. Buying,
 * or a finished rewarded video, applies the pet's bonuses, raises and saves the level and
 * refreshes the labels. The first level also opens the new-item panel and reports the pet's
 * achievement.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class ItemPet1 : Item
{
    public DataPetInfo _levelInfo = new DataPetInfo();
    public Text _levelText;
    public Text _priceButtonText;
    public ItemSystem _pItem;
    public int _calculatPrice;
    public int _pLevel;
    bool isBtnShow;
    public override void Start()
    {
        // This runs first, before the inherited manager is read for the saved level.
        base.Start();
        _levelInfo.level = _gameManager.GetPetLevel(_levelInfo.idx);
        
        ShowBtnPrice();
        ShowLevelText(_levelInfo.level);

        ShowStatText(_levelInfo.level);
    }

    void Update()
    {
        if (_isAds)
        {
            IsButtonUsed(_buttonAds, Advertisement.IsReady("rewardedVideo"));
        }

        // With no linked item the level counts as 0, so only a _pLevel of 0 or less lets the
        // button enable. For example, _pLevel 3 with the linked item at level 2 keeps the button
        // off.
        isBtnShow = _gameManager.GetTotalGold() >= calculatPrice(_levelInfo.level) && 
            (_pItem == null ? 0 : _pItem._levelInfo.level) >= _pLevel;
        IsButtonUsed(_buttonPrice, isBtnShow);

        ShowStatText(_levelInfo.level);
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
        // The same bonus values are added at every level.
        _gameManager.SetTickBonuse(_bonus.tickBonusPoint, _bonus.tickBonusPercent, _bonus.tickBonusTime);
        _gameManager.SetClickBonuse(_bonus.clickBonusPoint, _bonus.clickBonusPercent);

        _levelInfo.level += 1;
        _gameManager.PetLevelUp(_levelInfo);
        ShowLevelText(_levelInfo.level);
        ShowBtnPrice();

        if (_levelInfo.level == 1)
        {
            _itemNewPanel.SetItem(_itemImage, _itemNameText.text);
            _gameNavManager.BtnNewItemGetOpen();
            _googleManager.GooglePlayGamesAchievementCheck("pet_" + _levelInfo.idx);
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
