/*
 * Runs an intro screen: a button shows a hidden panel object and loading icon, starts every intro
 * animator, and launches two coroutines at once. One fades each image in, one after another, while
 * the other switches to the "Hacker" scene after three seconds.
 */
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

        // Both coroutines run side by side, so the scene load does not wait for the fade to
        // finish.
        StartCoroutine("PcAnimation");
        StartCoroutine("LoadSceneCoroutine");
    }

    IEnumerator PcAnimation()
    {
        for(int i = 0; i <_pcPanel.Length; i++)
        {
            // Counted in whole steps, since adding 0.1f ten times passes 1 and skips the last.
            for(int k = 0; k <= 10; k++)
            {
                yield return new WaitForSeconds(0.02f);
                // Only alpha changes, rising from 0 to 1. Each panel takes about 0.22 seconds (11
                // waits of 0.02s).
                _pcPanel[i].color = new Color(_pcPanel[i].color.r, _pcPanel[i].color.g, _pcPanel[i].color.b, k * 0.1f);
            }
        }
    }

    IEnumerator LoadSceneCoroutine()
    {
        yield return new WaitForSeconds(3f);
        SceneManager.LoadScene("Hacker");
    }
}
