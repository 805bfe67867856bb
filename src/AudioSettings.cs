/*
 * Keeps the sound and music switches as static ints (1 on, 0 off), loads and saves them through
 * PlayerPrefs, and applies them by muting AudioSources. Music means the sources on objects tagged
 * "Music"; sound means every AudioSource found that has a clip. Start loads the saved values,
 * gathers and mutes the music list, applies both settings, then refreshes buttons and labels after
 * 0.01 seconds.
 */
using UnityEngine;

public class AudioSettings : MonoBehaviour
{
    /// <summary>
    /// Static so SetSoundSettings and other scripts can read it without the instance; the
    /// initializer is the value used when nothing has been saved.
    /// </summary>
    internal static int soundStatus = 1;
    internal static int musicStatus = 1;

    public static AudioSettings instance;
    AudioSource[] musics;
    public UIStateToggleBtn soundButton;
    public UIStateToggleBtn musicButton;
    public TextMesh soundText;
    public TextMesh musicText;
    void Awake()
    {
        instance = this;
    }
    // Use this for initialization
    void Start()
    {
        soundStatus = PlayerPrefs.GetInt("Sound Status", soundStatus);
        musicStatus = PlayerPrefs.GetInt("Music Status", musicStatus);

        GameObject[] musicObj = GameObject.FindGameObjectsWithTag("Music");

        musics = new AudioSource[musicObj.Length];
        for (int i = 0; i < musicObj.Length; i++)
        {
            musics[i] = musicObj[i].GetComponent<AudioSource>();
            // Starts muted; SetInitialSoundSettings unmutes them afterwards when musicStatus is 1.
            musics[i].mute = true;
        }
        SetInitialSoundSettings();

        Invoke("SetButtonStates", 0.01f);

    }
    void SetButtonTexts()
    {
        if (soundText == null || musicText == null)
        {
            return;
        }
        if (soundStatus == 0)
        {
            soundText.text = "Sound Off";
        }
        else
        {
            soundText.text = "Sound On";
        }
        if (musicStatus == 0)
        {
            musicText.text = "Music Off";
        }
        else
        {
            musicText.text = "Music On";
        }
    }
    /// <summary>
    /// Button state 1 shows off and 0 shows on, the inverse of the status value; labels are still
    /// updated when the buttons are not assigned.
    /// </summary>
    void SetButtonStates()
    {
        SetButtonTexts();

        if (soundButton == null || musicButton == null)
        {
            return;
        }

        if (soundStatus == 0)
        {
            soundButton.SetState(1);
        }
        else
        {
            soundButton.SetState(0);
        }
        if (musicStatus == 0)
        {
            musicButton.SetState(1);
        }
        else
        {
            musicButton.SetState(0);
        }
    }
    /// <summary>
    /// SetSoundSettings also reaches the music sources when they have a clip, so the loop
    /// afterwards resets their mute from musicStatus.
    /// </summary>
    void SetInitialSoundSettings()
    {
        SetSoundSettings();

        for (int i = 0; i < musics.Length; i++)
        {
            if (musicStatus == 0)
            {
                musics[i].mute = true;
            }
            else
            {
                musics[i].mute = false;
            }
        }

    }
    internal void MusicONOFFButtonClicked()
    {
        if (musicStatus == 1)
        {
            musicStatus = 0;
        }
        else
        {
            musicStatus = 1;
        }
        for (int i = 0; i < musics.Length; i++)
        {
            if (musicStatus == 0)
            {
                musics[i].mute = true;
            }
            else
            {
                musics[i].mute = false;
            }
        }

        SetButtonStates();

        PlayerPrefs.SetInt("Music Status", musicStatus);
    }
    internal void SoundONOFFButtonClicked()
    {
        if (soundStatus == 1)
        {
            soundStatus = 0;
        }
        else
        {
            soundStatus = 1;
        }


        // Same order as SetInitialSoundSettings: the scene-wide sound pass runs first and the
        // music loop then restores the music sources from musicStatus.
        SetSoundSettings();
        for (int i = 0; i < musics.Length; i++)
        {
            if (musicStatus == 0)
            {
                musics[i].mute = true;
            }
            else
            {
                musics[i].mute = false;
            }
        }

        PlayerPrefs.SetInt("Sound Status", soundStatus);

        SetButtonStates();
    }
    /// <summary>
    /// Flips both switches in turn, sound first and then music; each call saves its own value.
    /// </summary>
    void SoundButtonClicked()
    {
        SoundONOFFButtonClicked();
        MusicONOFFButtonClicked();
    }
    /// <summary>
    /// Only sources found at the time of the call are changed; those without a clip are skipped.
    /// </summary>
    internal static void SetSoundSettings()
    {
        AudioSource[] sounds = (AudioSource[])FindObjectsOfType(typeof(AudioSource));

        for (int i = 0; i < sounds.Length; i++)
        {
            if (sounds[i].clip)
            {
                if (soundStatus == 0)
                {
                    sounds[i].mute = true;
                }
                else
                {
                    sounds[i].mute = false;
                }
            }
        }
    }
}
