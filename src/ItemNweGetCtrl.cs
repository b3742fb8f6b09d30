using UnityEngine.UI;

/// <summary>
/// The new-item panel: shows the sprite and name of an item got for the first time.
/// </summary>
public class ItemNweGetCtrl : CostumeCtrl
{
    public Image _itemImage;
    public Text _itemNameText;

    public void SetItem(Image image, string name)
    {
        _itemImage.sprite = image.sprite;
        _itemNameText.text = name;
    }
}
