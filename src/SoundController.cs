/*
 * Each sound method goes through the one AudioSource. Click and WinStarSoundPlay play a clip once,
 * while SoundOn and SoundOff only set mute, which silences later clips without stopping anything.
 */
using UnityEngine;

/// <summary>
/// Plays the game's sound effects on its AudioSource.
/// </summary>
public class SoundController : MonoBehaviour
{
    static public SoundController sound;
    public AudioSource audioSource;
    public AudioClip click, winStar;

    void Awake()
    {
        // Other scripts and the tests reach this AudioSource through SoundController.sound.
        sound = this;
    }

    public void Click()
    {
        audioSource.PlayOneShot(click);
    }

    public void WinStarSoundPlay()
    {
        audioSource.PlayOneShot(winStar);
    }

    public void SoundOn()
    {
        audioSource.mute = false;
    }

    public void SoundOff()
    {
        audioSource.mute = true;
    }
}
