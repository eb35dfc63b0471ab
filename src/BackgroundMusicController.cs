/*
 * Keeps a single looping music player alive across scene loads. Instance returns the known copy,
 * else finds one in the scene, else creates a new object. Awake keeps the first copy with
 * DontDestroyOnLoad and destroys any later one. Setup then gives the kept copy an AudioSource
 * whose volume follows the saved music setting.
 */
using UnityEngine;

/// <summary>
/// Plays the looping background music from one object that survives scene loads; the music twin
/// of EffectMusicController.
/// </summary>
public class BackgroundMusicController : MonoBehaviour {

    static BackgroundMusicController instance;
    private AudioSource audioSrc;

    public static BackgroundMusicController Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType(typeof(BackgroundMusicController)) as BackgroundMusicController;
                if (instance == null)
                {
                    instance = new GameObject("BackgroundMusicController").AddComponent<BackgroundMusicController>();
                }
            }

            return instance;
        }
    }

    void Awake()
    {
        // A second copy destroys its own object and returns before Setup, so it never gets an
        // AudioSource here.
        if (instance == null || instance == this)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            if (instance != this)
            {
                Destroy(gameObject);
                return;
            }
        }

        Setup();
    }

    void Setup()
    {
        if (audioSrc == null)
        {
            audioSrc = gameObject.GetComponent<AudioSource>();
        }

        // Volume is read from PlayerPrefsController only when the AudioSource is added here. An
        // existing source keeps its volume until CheckBGMusicState is called.
        if (audioSrc == null)
        {
            audioSrc = gameObject.AddComponent<AudioSource>();
            audioSrc.playOnAwake = false;
            audioSrc.loop = true;
            CheckBGMusicState();
        }
    }

    public void Play(AudioClip clip)
    {
        audioSrc.clip = clip;
        audioSrc.loop = true;
        audioSrc.Play();
    }

    public void Stop()
    {
        audioSrc.Stop();
    }

    /// <summary>
    /// The pause key: pauses the music, and the next call resumes it.
    /// </summary>
    public void pause()
    {
        if (audioSrc.isPlaying)
        {
            audioSrc.Pause();
        }
        else
        {
            audioSrc.UnPause();
        }
    }

    public void CheckBGMusicState()
    {
        if (PlayerPrefsController.Instance.bgMusicState == AudioState.turnOn)
        {
            // Off sets the volume to 0 rather than stopping, so a playing clip keeps running
            // silently.
            audioSrc.volume = 0.5f;
        }
        else
        {
            audioSrc.volume = 0.0f;
        }
    }
}
