/// <summary>
/// A panel that CGameNaviManager opens and closes.
/// </summary>
public class PetCtrl : CostumeCtrl
{
}
