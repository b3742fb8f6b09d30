/*
 * Inspector-editable record of one item's image, texts, price and timing values.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class IceBoxItem
{
    public Sprite _sprite;
    public string _title;
    [TextArea(3,3)]
    public string _content;
    public int _price;
    public int _second;
    public bool _use;
}
