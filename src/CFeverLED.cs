/// <summary>
/// The fever gauge and LED.
/// </summary>
public class CFeverLED : CGaugeLED
{
    protected override float GetPoint()
    {
        return _gameManager.GetFeverPoint();
    }

    protected override float GetDurationTime()
    {
        return _gameManager.GetFeverDurationTime();
    }
}
