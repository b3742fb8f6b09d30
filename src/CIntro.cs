using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CIntro : MonoBehaviour
{
    public Animator[] _introAni;
    public GameObject _pcObject;
    public Image[] _pcPanel;
    public GameObject _loadingIcon;

    void Start()
    {
        _pcObject.SetActive(false);
        _loadingIcon.SetActive(false);
    }

    public void IntroButton()
    {
        _pcObject.SetActive(true);
        _loadingIcon.SetActive(true);

        for (int i = 0; i < _introAni.Length; i++)
        {
            _introAni[i].SetBool("Play", true);
        }

        // The string must match the coroutine method's name exactly.
        StartCoroutine("PcAnimation");
        StartCoroutine("LoadSceneCoroutine");
    }

    IEnumerator PcAnimation()    //pc söK Ó¸
    {
        for(int i = 0; i <_pcPanel.Length; i++)
        {
            for(float k = 0f; k <= 1f; k += 0.1f)
            {
                // Each step waits 0.02 s, so a panel fades in over about 0.2 s before the next
                // starts.
                yield return new WaitForSeconds(0.02f);
                _pcPanel[i].color = new Color(_pcPanel[i].color.r, _pcPanel[i].color.g, _pcPanel[i].color.b, k);
            }
        }
    }

    IEnumerator LoadSceneCoroutine()
    {
        // Loads after 3 s whether or not the panel fades have finished.
        yield return new WaitForSeconds(3f);
        SceneManager.LoadScene("Hacker");
    }
}
