using UnityEngine;

/// <summary>
/// Plays the game's sounds and music through musicSource, only while the music setting is on.
/// </summary>
public class MusicManager : MonoBehaviour
{
    public static MusicManager Instance;
    public AudioSource musicSource;
    public AudioClip backgroundMusic;

    void Awake()
    {
        Instance = this;
    }

    public void PlayOneShot(AudioClip clip)
    {
        if (DataManager.GetMusic())
        {
            musicSource.PlayOneShot(clip);
        }
    }

    public void PlayMusic(AudioClip clip)
    {
        if (DataManager.GetMusic())
        {
            musicSource.clip = clip;
            musicSource.Play();
        }
    }

    /// <summary>
    /// The background music again, looping.
    /// </summary>
    public void playMusic()
    {
        musicSource.loop = true;
        PlayMusic(backgroundMusic);
    }
}
