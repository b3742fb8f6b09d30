using UnityEngine;

/// <summary>
/// A consumable: its idx in the save, and the multipliers it gives tick and click payouts while
/// UsedConsum runs it.
/// </summary>
public class ItemConsum1 : MonoBehaviour
{
    public DataConsumCount _consumInfo = new DataConsumCount();
    public float _tickBuffPercent;
    public float _clickBuffPercent;
}
