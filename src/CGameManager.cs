/*
 * Runs the player's gold and warning gauge: gold rises per click and once a second, while the
 * warning value climbs on demand and drains over time. Start loads the values from PlayerPrefs,
 * then starts the gold loop and the drain loop. Update recolors the gauge and shows or hides its
 * fill each frame. OnApplicationQuit writes the values back under the same keys.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;



public class CGameManager : MonoBehaviour
{
    [Header("PlayerGold")]
    public int _gold;
    public int _clickGoldUp;
    public int _autoGoldUp;
    public Text _goldText;


    [Header("PlayerDia")]
    public int _dia;
    public Text _diaText;

    [Header("Warning")]
    public int _warningValue;
    public Slider _warningSlider;
    public Image _warningSliderColor;
    public int _maxWarningValue = 100;
    public int _warningUpPoint = 1;
    public int _warningDownPoint = 1;
    public float _warningDownSpeed = 0.5f;

    // Start is called before the first frame update
    void Start()
    {
        // Must run before AutoGoldUp, which copies _autoGoldUp into its loop once. The string form
        // of StartCoroutine lets StopCoroutine with the same name end the drain.
        LoadGameData();
        AutoGoldUp();
        WarningColorControl();
        StartCoroutine("AutoWarningPointDownCoroutine");
    }

    // Update is called once per frame
    void Update()
    {
        WarningColorControl();
        WarningSliderImageControl();
    }

    /// <summary>
    /// Adds the stored per-click rate to the gold and refreshes the label.
    /// </summary>
    public void ClickGoldUp(int goldUp)
    {

        _gold += _clickGoldUp;
        _goldText.text = _gold.ToString();
    }

    public void AutoGoldUp()
    {
        StartCoroutine(AutoGoldUpCoroutine(_autoGoldUp));
    }

    /// <summary>
    /// The rate is fixed when the loop starts, so a later change to _autoGoldUp leaves a running
    /// loop at the old rate. The first add happens at once, then one more each second.
    /// </summary>
    IEnumerator AutoGoldUpCoroutine(int autoGoldUP)
    {
        while (true)
        {
            _gold += autoGoldUP;
            _goldText.text = _gold.ToString();

            yield return new WaitForSeconds(1);
        }
    }

    void OnApplicationQuit()
    {
        // In this class, only this callback saves these values, so they persist only through a
        // normal quit.
        PlayerPrefs.SetInt("Gold", _gold);
        PlayerPrefs.SetInt("Dia", _dia);

        PlayerPrefs.SetInt("ClickGoldUp", _clickGoldUp);
        PlayerPrefs.SetInt("AutoGoldUp", _autoGoldUp);

        PlayerPrefs.SetInt("WarningValue", _warningValue);
        PlayerPrefs.SetInt("MaxWarningValue", _maxWarningValue);
        PlayerPrefs.SetInt("WarningUpPoint", _warningUpPoint);
        PlayerPrefs.SetInt("WarningDownPoint", _warningDownPoint);
        PlayerPrefs.SetFloat("WarningDownSpeed", _warningDownSpeed);
    }



    void LoadGameData()
    {
        // The keys have no default, so a first run starts gold and dia at 0.
        _gold = PlayerPrefs.GetInt("Gold");
        _goldText.text = _gold.ToString();

        _dia = PlayerPrefs.GetInt("Dia");
        _diaText.text = _dia.ToString();


        // The gold rates fall back to the inspector values, as the warning keys below do.
        _clickGoldUp = PlayerPrefs.GetInt("ClickGoldUp", _clickGoldUp);
        _autoGoldUp = PlayerPrefs.GetInt("AutoGoldUp", _autoGoldUp);

        // WarningValue has no default, so a first run starts the gauge empty. The slider max is
        // set just below from the loaded max.
        _warningValue = PlayerPrefs.GetInt("WarningValue");
        _warningSlider.value = _warningValue;

        _maxWarningValue = PlayerPrefs.GetInt("MaxWarningValue", _maxWarningValue);
        _warningSlider.maxValue = _maxWarningValue;

        _warningUpPoint = PlayerPrefs.GetInt("WarningUpPoint", _warningUpPoint);
        _warningDownPoint = PlayerPrefs.GetInt("WarningDownPoint", _warningDownPoint);
        _warningDownSpeed = PlayerPrefs.GetFloat("WarningDownSpeed", _warningDownSpeed);

    }

    public void WarningPointUp()
    {
        _warningValue = _warningValue + _warningUpPoint;

        // Clamps at the max: with a value of 99, an up point of 5 and a max of 100, the result is
        // 100.
        if(_warningValue >= _maxWarningValue)
        {
            _warningValue = _maxWarningValue;
        }

        _warningSlider.value = _warningValue;
    }

    IEnumerator AutoWarningPointDownCoroutine()
    {

        while (true)
        {
            _warningValue = _warningValue - _warningDownPoint;

            // Clamps at zero: a value of 1 with a down point of 3 becomes 0, not -2.
            if (_warningValue <= 0)
            {
                _warningValue = 0;
            }

            _warningSlider.value = _warningValue;

            // _warningDownSpeed is read on each pass, so a change takes effect from the next wait.
            yield return new WaitForSeconds(_warningDownSpeed);
        }
    }


    private void WarningColorControl()
    {
        // The gauge's fill in percent of its max.
        float fWarningValuePersent = (_warningValue * 100f / _maxWarningValue);

        // The first matching threshold wins: 85 of 100 gives 85 percent and the second color.
        // Between 20 and 30 percent no branch matches, so the last color set stays.
        if (fWarningValuePersent >= 90)
        {
            _warningSliderColor.color = Color.red;
        }
        else if (fWarningValuePersent >= 80)
        {
            _warningSliderColor.color = new Color(255, 100, 0, 255);
        }
        else if (fWarningValuePersent >= 70)
        {
            _warningSliderColor.color = new Color(255, 255, 0, 255);
        }
        else if (fWarningValuePersent >= 30)
        {
            _warningSliderColor.color = new Color(0, 255, 0, 255);
        }
        else if (fWarningValuePersent <= 20)
        {
            _warningSliderColor.color = new Color(0, 255, 255, 255);
        }
    }

    private void WarningSliderImageControl()
    {
        // At 2 or less the fill image is disabled, so a nearly empty gauge shows no fill at all.
        if (_warningValue <= 2)
        {
            _warningSliderColor.enabled = false;
        }
        else
        {
            _warningSliderColor.enabled = true;
        }
    }
}
