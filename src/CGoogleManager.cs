using UnityEngine;

/// <summary>
/// Google Play Games achievements, through Unity's Social API.
/// </summary>
public class CGoogleManager : MonoBehaviour
{
    public void GooglePlayGamesAchievementCheck(string id)
    {
        Social.ReportProgress(id, 100.0, (bool success) => { });
    }

    public void GooglePlayGamesAchievementUI()
    {
        Social.ShowAchievementsUI();
    }
}
