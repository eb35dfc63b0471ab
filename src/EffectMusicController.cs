/*
 * Singleton that plays one-shot sound effects from its own AudioSource, moved to the main camera's
 * position before each clip. The Instance getter first looks for an existing component and
 * otherwise creates an "AudioController" object. Awake keeps the first instance across scene loads
 * and destroys later duplicates. Volume follows the sound-effect setting in PlayerPrefsController:
 * 0.5 when on, 0 when off.
 */
using UnityEngine;

public class EffectMusicController : MonoBehaviour {


    
    static EffectMusicController instance;
    GameObject cameraTemp;
    private AudioSource audioSrc;
    AudioClip buttonAudioClip;

    public static EffectMusicController Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType(typeof(EffectMusicController)) as EffectMusicController;
                if (instance == null)
                {
                    instance = new GameObject("AudioController").AddComponent<EffectMusicController>();
                }
            }

            return instance;
        }
    }

    void Awake()
    {
        cameraTemp = GameObject.FindGameObjectWithTag("MainCamera");
        // The first instance survives scene loads and loads the button click clip from Resources.
        // Any later copy destroys its own GameObject and returns before Setup.
        if (instance == null || instance == this)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);

            buttonAudioClip = (AudioClip)Resources.Load("button_click");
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

        // The volume is only synced when the AudioSource is created here; an existing source keeps
        // its volume until CheckSoundEffectState is called again.
        if (audioSrc == null)
        {
            audioSrc = gameObject.AddComponent<AudioSource>();
            audioSrc.playOnAwake = false;

            CheckSoundEffectState();
        }
    }

    public void Play(AudioClip clip)
    {
        if (camera == null)
        {
            cameraTemp = GameObject.FindGameObjectWithTag("MainCamera");
        }
        gameObject.transform.position = cameraTemp.transform.position;
        audioSrc.PlayOneShot(clip);
    }

    public void Stop()
    {
        audioSrc.Stop();
    }

    public void PlayButtonAudio()
    {
        if (camera == null)
        {
            cameraTemp = GameObject.FindGameObjectWithTag("MainCamera"); 
        }
        gameObject.transform.position = cameraTemp.transform.position;
        audioSrc.PlayOneShot(buttonAudioClip);
    }

    public void CheckSoundEffectState()
    {
        if (PlayerPrefsController.Instance.soundEffectState == AudioState.turnOn)
        {
            audioSrc.volume = 0.5f;
        }
        else
        {
            audioSrc.volume = 0.0f;
        }
    }
}
