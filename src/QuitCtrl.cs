/// <summary>
/// A panel that CGameNaviManager opens and closes.
/// </summary>
public class QuitCtrl : CostumeCtrl
{
}
