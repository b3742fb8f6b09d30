using System.Collections.Generic;

/// <summary>
/// The character data file, read by CCharacterDataManager.
/// </summary>
[System.Serializable]
public class CharacterJson
{
    public List<CharacterJsonStatData> Character;
}
