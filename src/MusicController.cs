using UnityEngine;

/// <summary>
/// Plays the game's music on its AudioSource.
/// </summary>
public class MusicController : MonoBehaviour
{
    static public MusicController music;
    public AudioSource audioSource;

    void Awake()
    {
        music = this;
    }

    public void MusicOn()
    {
        audioSource.Play();
    }

    public void MusicOff()
    {
        audioSource.Stop();
    }
}
