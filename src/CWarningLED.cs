/// <summary>
/// The warning gauge and LED.
/// </summary>
public class CWarningLED : CGaugeLED
{
    protected override float GetPoint()
    {
        return _gameManager.GetWarningPoint();
    }

    protected override float GetDurationTime()
    {
        return _gameManager.GetWarningDurationTime();
    }
}
