using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A gauge's fill and its LED. Burning lights the LED and ends the fever or warning after the
/// gauge's duration.
/// </summary>
public abstract class CGaugeLED : MonoBehaviour
{
    public Image _fillImage;
    public GameObject _led;

    protected CGameManager1 _gameManager;

    void Awake()
    {
        _gameManager = GameObject.Find("GameManager").GetComponent<CGameManager1>();
    }

    protected abstract float GetPoint();

    protected abstract float GetDurationTime();

    public void FillSetting()
    {
        _fillImage.fillAmount = GetPoint();
    }

    public void Burning()
    {
        // A burning LED already has its end scheduled.
        if (_led.activeSelf)
        {
            return;
        }
        _led.SetActive(true);
        StartCoroutine(BurningCoroutine());
    }

    IEnumerator BurningCoroutine()
    {
        yield return new WaitForSeconds(GetDurationTime());
        _gameManager.ClearFeverWarning();
    }

    public void FillClear()
    {
        _fillImage.fillAmount = 0f;
        _led.SetActive(false);
    }
}
