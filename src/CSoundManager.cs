/*
 * Background music goes through one looping source, so starting the normal, fever or warning track
 * replaces whichever was playing, and BackGroundSoundClear silences all three; the typing clip has
 * its own source and can sound over the music.
 */
using UnityEngine;

/// <summary>
/// The background music, with its fever and warning variants, and the typing sound.
/// </summary>
public class CSoundManager : MonoBehaviour
{
    public AudioSource _backGroundSource;
    public AudioSource _typingSource;

    public AudioClip _backGroundClip;
    public AudioClip _feverClip;
    public AudioClip _warningClip;
    public AudioClip _typingClip;

    public void BackGroundSound()
    {
        PlayBackGround(_backGroundClip);
    }

    public void BackGroundFeverSound()
    {
        PlayBackGround(_feverClip);
    }

    public void BackGroundWarningSound()
    {
        PlayBackGround(_warningClip);
    }

    public void BackGroundSoundClear()
    {
        _backGroundSource.Stop();
    }

    public void TypingSoundPlay()
    {
        // Play restarts the clip from the beginning on each call.
        _typingSource.clip = _typingClip;
        _typingSource.Play();
    }

    void PlayBackGround(AudioClip clip)
    {
        _backGroundSource.clip = clip;
        _backGroundSource.loop = true;
        _backGroundSource.Play();
    }
}
