using UnityEngine;

/// <summary>
/// The Unity Ads settings that the items initialise the ads with.
/// </summary>
public class CAdsManager : MonoBehaviour
{
    public string _androidGameId;
    public bool _testMode;
}
