/*
 * Runs one costume's shop entry. On start it loads the saved level, shows the price, level and
 * stat, and resumes any running cooldown. Each frame, Update sets the buttons from the level cap,
 * gold and ad readiness. Buying with gold and finishing a rewarded ad both call UsedItem, which
 * raises the level, saves it through the game manager and refreshes the display.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class ItemCostume1 : Item
{
    public Text _levelText;

    public Button _buttonChange;
    public GameObject _changeCoverPanel;
    public Text _priceButtonText;

    public int _calculatPrice;

    private string _itemName;

    public int _maxLevel;

    private bool isBtnShow;

    public DataCostumeInfo _levelInfo = new DataCostumeInfo();

    public override void Start()
    {
        base.Start();

        _levelInfo.level = _gameManager.GetCostumeLevel(_levelInfo.idx);
        _itemName = "Costume" + _levelInfo.idx;

        ShowBtnPrice();

        ShowLevelText(_levelInfo.level);
        
        ShowStatText(_levelInfo.level);
        
        double coolTime = _gameManager.GetStartCoolTime(_itemName);

        if (coolTime > 0)
        {
            // Drops the fraction of the remaining cooldown, so 12.7 seconds resumes as 12.
            int countCool = int.Parse(Math.Truncate(coolTime).ToString());

            _gameManager.UseItem(_usedCoverPanel, _usedTimeText, countCool, _itemName);
        }
    }

    void Update()
    {
        // A _maxLevel of zero or less means there is no cap.
        if (_maxLevel <= _levelInfo.level && _maxLevel > 0)
        {
            isBtnShow = false;
            IsButtonUsed(_buttonAds, isBtnShow);
            _priceButtonText.text = "MAX LV";
            // At max level, with no next level, the stat shown is the stored level's.
            ShowStatText(_levelInfo.level - 1);
        }
        else
        {
            if (_isAds)
            {
                IsButtonUsed(_buttonAds, Advertisement.IsReady("rewardedVideo"));
            }

            // The price button is enabled only when total gold covers the price of the next level.
            isBtnShow = _gameManager.GetTotalGold() >= calculatPrice(_levelInfo.level);
            ShowStatText(_levelInfo.level);
        }

        IsButtonUsed(_buttonPrice, isBtnShow);

        // The cover panel shows while this costume is the one being worn.
        _changeCoverPanel.SetActive(_gameManager.GetCostumeisSet(_levelInfo.idx));

        // Costume Lv. 0 selected 버튼 가리기
        if (_levelInfo.level <= 0)
        {
            _buttonChange.interactable = false;
        }
        else 
        {
            _buttonChange.interactable = !_gameManager.GetCostumeisSet(_levelInfo.idx);
        }
    }

    public void BtnAds()
    {
        ShowAds();
    }
    public void BtnPrice()
    {
        // The price is taken from the current level before UsedItem raises it.
        ItemBuy(calculatPrice(_levelInfo.level));
        UsedItem();
    }

    public override void HandleShowResult(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
            // An ad costs no gold; instead it starts this item's cooldown.
            _gameManager.UseItem(_usedCoverPanel, _usedTimeText, _coolTime, _itemName);
            UsedItem();
        }
    }

    public override void UsedItem() 
    {
        _levelInfo.level += 1;
        _gameManager.CostumeLevelUp(_levelInfo);
        ShowLevelText(_levelInfo.level);
        ShowBtnPrice();

        // The bonus is reapplied only when the costume is worn, so the new level counts at once.
        if (_gameManager.GetCostumeisSet(_levelInfo.idx))
        {
            _gameManager.SetCostumeBonus(_bonus, _levelInfo.level);
        }

        //첫 획득시 신규아이템 UI 오픈
        if (_levelInfo.level == 1)
        {
            _itemNewPanel.SetItem(_itemImage, _itemNameText.text);
            _gameNavManager.BtnNewItemGetOpen();

            _googleManager.GooglePlayGamesAchievementCheck("cos_" + _levelInfo.idx);
        }
    }

    private double calculatPrice(int level) 
    { 
        // Compounds _calculatPrice percent once per level: with _price 100, _calculatPrice 10 and
        // level 2, 100 becomes 110 and then 121. Level 0 returns the base price.
        double finalPrice = _price;
        double calPrice = _calculatPrice * 0.01;
        for (int i = 0; i < level; i++)
        {
            finalPrice += (finalPrice * (calPrice));
        }
        
        return Math.Ceiling(finalPrice);
    }

    private void ShowBtnPrice() 
    {
        double finalPrice = calculatPrice(_levelInfo.level);
        // n0 adds thousands separators and drops the decimals.
        string str = String.Format("{0:n0}", finalPrice);
        _priceButtonText.text = str + "원";
    }

    private void ShowLevelText(int level)
    {
        // Level 0 means the costume is not owned, so the level text is hidden.
        if (level <= 0)
        {
            _levelText.gameObject.SetActive(false);
            return;
        }

        _levelText.text = "Lv." + level;
        _levelText.gameObject.SetActive(true);
    }

    public void BtnButtonChangeCostume()
    {
        _gameManager.ChangeCostume(_levelInfo.idx);

        // Applies the bonus for the current level right after switching to this costume.
        _gameManager.SetCostumeBonus(_bonus, _levelInfo.level);
    }
}
