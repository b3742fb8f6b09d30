/*
 * Reads a JSON text asset into character data when the scene starts and copies its stat strings
 * into a fixed row of UI text fields. Start parses the asset once into _characterJson and then
 * calls CharacterLoad, which walks the parsed list and fills the texts. The data is only read
 * after that; nothing is written back to the asset.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class CharacterJsonStatData
{
    public string name;

    public string level;
    public string exp;
    public string skillPoint;
    public string damage;
    public string gold;
    public string clickGoldUp;
    public string autoGoldUp;
    public string dia;
    public string warningValue;
    public string maxWarningValue;
    public string warningUpPoint;
    public string warningDownSpeed;
    public string feverValue;
    public string maxFeverValue;
    public string feverUpPoint;
    public string feverDownPoint;
    public string feverDownSpeed;
}

[System.Serializable]
public class CharacterJsonItemSlotData
{
    public string ISlotNum;
    public string INumber;
    public string IName;
    public string IShortInfo;
    public string IInfo;
    public string ISpriteNum;
    public string ILifeTime;
    public string IPrice;

    public string IExp;
    public string IDamage;
    public string IGold;
    public string IClickGoldUp;
    public string IAutoGoldUp;
    public string IDia;
    public string IWarningValue;
    public string IMaxWarningValue;
    public string IWarningUpPoint;
    public string IWarningDownPoint;
    public string IWarningDownSpeed;
    public string IFeverValue;
    public string IMaxFeverValue;
    public string IFeverUpPoint;
    public string IFeverDownPoint;
    public string IFeverDownSpeed;


}

public class CCharacterDataManager : MonoBehaviour
{
    [Header("CharacterData")]
    public TextAsset _CharacterAllItemData;

    [Header("Character")]
    public Image _CharacterImage;
    /// <summary>
    /// Needs at least 18 entries, because CharacterLoad writes indices 0 through 17 in a fixed
    /// order, from the name first to the fever down speed last; a shorter array throws an index
    /// error.
    /// </summary>
    public Text[] _characterDataText;
    public CharacterJson _characterJson;

    // Start is called before the first frame update
    void Start()
    {
        // _CharacterAllItemData must be assigned in the inspector. The parse has to come before
        // CharacterLoad, which reads the list it builds.
        _characterJson = JsonUtility.FromJson<CharacterJson>(_CharacterAllItemData.text);

        CharacterLoad();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void CharacterLoad()
    {
        // Each pass writes the same 18 slots, so with several entries the texts end up showing the
        // last one. With an empty list the texts keep whatever they held.
        for (int i = 0; i < _characterJson.Character.Count; i++)
        {
            _characterDataText[0].text = _characterJson.Character[i].name;

            _characterDataText[1].text = _characterJson.Character[i].level;
            _characterDataText[2].text = _characterJson.Character[i].exp;
            _characterDataText[3].text = _characterJson.Character[i].skillPoint;
            _characterDataText[4].text = _characterJson.Character[i].damage;
            _characterDataText[5].text = _characterJson.Character[i].gold;
            _characterDataText[6].text = _characterJson.Character[i].clickGoldUp;
            _characterDataText[7].text = _characterJson.Character[i].autoGoldUp;

            _characterDataText[8].text = _characterJson.Character[i].dia;

            _characterDataText[9].text = _characterJson.Character[i].warningValue;
            _characterDataText[10].text = _characterJson.Character[i].maxWarningValue;
            _characterDataText[11].text = _characterJson.Character[i].warningUpPoint;
            _characterDataText[12].text = _characterJson.Character[i].warningDownSpeed;

            _characterDataText[13].text = _characterJson.Character[i].feverValue;
            _characterDataText[14].text = _characterJson.Character[i].maxFeverValue;
            _characterDataText[15].text = _characterJson.Character[i].feverUpPoint;
            _characterDataText[16].text = _characterJson.Character[i].feverDownPoint;
            _characterDataText[17].text = _characterJson.Character[i].feverDownSpeed;
        }
    }
}
