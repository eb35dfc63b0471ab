/*
 * Plain-class lazy singleton that caches three settings saved as ints in PlayerPrefs. The first
 * Instance access loads them and writes defaults for any missing key: both audio states on, review
 * Off. The Change methods flip the cached value, save it, and tell the matching audio controller
 * to re-read it.
 */
using UnityEngine;

public class PlayerPrefsController
{
    private const string Game_BGMusicState = "Game_BGMusicState";
    private const string Game_SoundEffectState = "Game_SoundEffectState";
    private const string Game_ReviewState = "Game_ReviewState";

    public AudioState bgMusicState;
    public AudioState soundEffectState;
    public ReviewState reviewState;

    static PlayerPrefsController instance;

    public static PlayerPrefsController Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new PlayerPrefsController();
                instance.GetAllPrefs();
            }
            return instance;
        }
    }

    void GetAllPrefs()
    {
        if (PlayerPrefs.HasKey(Game_BGMusicState))
        {
            // The saved int is cast straight to the enum, so the stored number must match an
            // AudioState value.
            bgMusicState = (AudioState)PlayerPrefs.GetInt(Game_BGMusicState);
        }
        else
        {
            bgMusicState = AudioState.turnOn;
            PlayerPrefs.SetInt(Game_BGMusicState, (int)bgMusicState);
        }

        if (PlayerPrefs.HasKey(Game_SoundEffectState))
        {
            soundEffectState = (AudioState)PlayerPrefs.GetInt(Game_SoundEffectState);
        }
        else
        {
            soundEffectState = AudioState.turnOn;
            PlayerPrefs.SetInt(Game_SoundEffectState, (int)soundEffectState);
        }

        if (PlayerPrefs.HasKey(Game_ReviewState))
        {
            reviewState = (ReviewState)PlayerPrefs.GetInt(Game_ReviewState);
        }
        else
        {
            reviewState = ReviewState.Off;
            PlayerPrefs.SetInt(Game_ReviewState, (int)reviewState);
        }
    }

    public void ChangeBgMusicState()
    {
        if (bgMusicState == AudioState.turnOn)
        {
            bgMusicState = AudioState.turnOff;
        }
        else
        {
            bgMusicState = AudioState.turnOn;
        }
        PlayerPrefs.SetInt(Game_BGMusicState, (int)bgMusicState);

        // Saved before notifying, so the controller reads the new state.
        BackgroundMusicController.Instance.CheckBGMusicState();
    }

    public void ChangeSoundEffectState()
    {
        if (soundEffectState == AudioState.turnOn)
        {
            soundEffectState = AudioState.turnOff;
        }
        else
        {
            soundEffectState = AudioState.turnOn;
        }

        Debug.Log(soundEffectState);

        PlayerPrefs.SetInt(Game_SoundEffectState, (int)soundEffectState);

        EffectMusicController.Instance.CheckSoundEffectState();
    }

    public void ChangeReviewState()
    {
        // One-way switch: it only goes from Off to On, and once On, further calls change nothing.
        if (reviewState == ReviewState.Off)
        {
            reviewState = ReviewState.On;
            PlayerPrefs.SetInt(Game_ReviewState, (int)reviewState);
        }
    }
}
