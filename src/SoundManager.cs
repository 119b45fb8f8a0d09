/*
 * Persistent audio hub: the first instance becomes Instance and survives scene loads. Each effect
 * method creates a child under soundManager, adds an AudioSource with a clip picked by index from
 * audioData.sound, plays it once and attaches DestroyAudio so the child is removed when the clip
 * ends. The music methods also create children but keep their source in musicAudioSource or
 * levelAudioSource. LevelSoundControl and GameOver fade levelAudioSource through the FadeIn and
 * FadeOut coroutines, and LevelSoundControl clears all children at level start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class SoundManager : MonoBehaviour
{
    public static SoundManager Instance { get; set; }

    public Transform soundManager;
    public AudioData audioData;
    public GameObject emptyObject;
    private AudioSource musicAudioSource;
    public AudioSource levelAudioSource;

    /// <summary>
    /// A later instance does not replace Instance, but it isn't destroyed either.
    /// </summary>
    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }

        // Find needs an active object named SoundManager carrying this component; otherwise the
        // cast yields null and reading transform throws.
        soundManager = (GameObject.Find("SoundManager").GetComponent("SoundManager") as SoundManager).transform;
    }

    /// <summary>
    /// Plays audioData.sound[0] once; every one-shot method below follows these same steps with its
    /// own index.
    /// </summary>
    public void AudioMenuSelect()
    {
        emptyObject = new GameObject("Audio Clip: Menu Select");
        emptyObject.transform.parent = soundManager.transform;
        emptyObject.AddComponent<AudioSource>();
        emptyObject.GetComponent<AudioSource>().clip = audioData.sound[0];
        emptyObject.GetComponent<AudioSource>().loop = false;

        emptyObject.GetComponent<AudioSource>().Play();

        // Added after Play so its first Update finds the source playing; a null clip never plays,
        // so the child is removed on the next frame.
        emptyObject.AddComponent<DestroyAudio>();
        // The field is reused by every method; clearing it drops the reference to an object that
        // DestroyAudio will destroy.
        emptyObject = null;

    }
    /// <summary>
    /// Indexes 1 and 2 are each shared by several methods: index 1 by AudioBonus, AudioMenuPrevious
    /// and AudioMenuUpgrade, and index 2 by AudioRocketTrigger and AudioMenuAccept.
    /// </summary>
    public void AudioBonus()
    {
        emptyObject = new GameObject("Audio Clip: Menu Back");
        emptyObject.transform.parent = soundManager.transform;
        emptyObject.AddComponent<AudioSource>();
        emptyObject.GetComponent<AudioSource>().clip = audioData.sound[1];
        emptyObject.GetComponent<AudioSource>().loop = false;

        emptyObject.GetComponent<AudioSource>().Play();

        emptyObject.AddComponent<DestroyAudio>();
        emptyObject = null;
    }
    public void AudioRocketTrigger()
    {
        emptyObject = new GameObject("Audio Clip: Menu Next");
        emptyObject.transform.parent = soundManager.transform;
        emptyObject.AddComponent<AudioSource>();
        emptyObject.GetComponent<AudioSource>().clip = audioData.sound[2];
        emptyObject.GetComponent<AudioSource>().loop = false;

        emptyObject.GetComponent<AudioSource>().Play();

        emptyObject.AddComponent<DestroyAudio>();
        emptyObject = null;
    }


    public void AudioMenuPrevious()
    {
        emptyObject = new GameObject("Audio Clip: Menu Previous");
        emptyObject.transform.parent = soundManager.transform;
        emptyObject.AddComponent<AudioSource>();
        emptyObject.GetComponent<AudioSource>().clip = audioData.sound[1];
        emptyObject.GetComponent<AudioSource>().loop = false;

        emptyObject.GetComponent<AudioSource>().Play();

        emptyObject.AddComponent<DestroyAudio>();
        emptyObject = null;

    }

    public void AudioMenuAccept()
    {
        emptyObject = new GameObject("Audio Clip: Menu Accept");
        emptyObject.transform.parent = soundManager.transform;
        emptyObject.AddComponent<AudioSource>();
        emptyObject.GetComponent<AudioSource>().clip = audioData.sound[2];
        emptyObject.GetComponent<AudioSource>().loop = false;

        emptyObject.GetComponent<AudioSource>().Play();

        emptyObject.AddComponent<DestroyAudio>();
        emptyObject = null;

    }

    public void AudioMenuDecline()
    {
        emptyObject = new GameObject("Audio Clip: Menu Decline");
        emptyObject.transform.parent = soundManager.transform;
        emptyObject.AddComponent<AudioSource>();
        emptyObject.GetComponent<AudioSource>().clip = audioData.sound[3];
        emptyObject.GetComponent<AudioSource>().loop = false;

        emptyObject.GetComponent<AudioSource>().Play();

        emptyObject.AddComponent<DestroyAudio>();
        emptyObject = null;

    }

    public void AudioMenuUpgrade()
    {
        emptyObject = new GameObject("Audio Clip: Menu Upgrade");
        emptyObject.transform.parent = soundManager.transform;
        emptyObject.AddComponent<AudioSource>();
        emptyObject.GetComponent<AudioSource>().clip = audioData.sound[1];
        emptyObject.GetComponent<AudioSource>().loop = false;

        emptyObject.GetComponent<AudioSource>().Play();

        emptyObject.AddComponent<DestroyAudio>();
        emptyObject = null;

    }

    public void AudioLevelComplete()
    {
        emptyObject = new GameObject("Audio Clip: Level Complete");
        emptyObject.transform.parent = soundManager.transform;
        emptyObject.AddComponent<AudioSource>();
        emptyObject.GetComponent<AudioSource>().clip = audioData.sound[6];
        emptyObject.GetComponent<AudioSource>().loop = false;

        emptyObject.GetComponent<AudioSource>().Play();

        emptyObject.AddComponent<DestroyAudio>();
        emptyObject = null;

    }

    public void AudioStarMenu()
    {
        emptyObject = new GameObject("Audio Clip: Star Menu");
        emptyObject.transform.parent = soundManager.transform;
        emptyObject.AddComponent<AudioSource>();
        emptyObject.GetComponent<AudioSource>().clip = audioData.sound[5];
        emptyObject.GetComponent<AudioSource>().loop = false;

        emptyObject.GetComponent<AudioSource>().Play();

        emptyObject.AddComponent<DestroyAudio>();
        emptyObject = null;

    }

    public void AudioStarLevel()
    {
        emptyObject = new GameObject("Audio Clip: Star Level");
        emptyObject.transform.parent = soundManager.transform;
        emptyObject.AddComponent<AudioSource>();
        emptyObject.GetComponent<AudioSource>().clip = audioData.sound[4];
        emptyObject.GetComponent<AudioSource>().loop = false;

        emptyObject.GetComponent<AudioSource>().Play();

        emptyObject.AddComponent<DestroyAudio>();
        emptyObject = null;

    }

    /// <summary>
    /// The track loops and has no DestroyAudio, so the child stays until something destroys it,
    /// such as LevelSoundControl.DestroyAllChildren; each call adds another such child.
    /// </summary>
    public void AudioMainMenuMusic()
    {
        Debug.Log("Rowan In MenuMusic");
        emptyObject = new GameObject("Audio Clip: Music");
        emptyObject.transform.parent = soundManager.transform;
        emptyObject.AddComponent<AudioSource>();

        musicAudioSource = emptyObject.GetComponent<AudioSource>();
        audioData.currentAudioTrack = 0;
        musicAudioSource.clip = audioData.menuMusic;

        musicAudioSource.loop = true;
        musicAudioSource.Play();
    }
    /// <summary>
    /// Plays the first track once, and only when the music array is non-empty; the child is not
    /// removed when the track finishes.
    /// </summary>
    public void AudioMusic()
    {
        if (audioData.music.Length > 0)
        {
            emptyObject = new GameObject("Audio Clip: Music");
            emptyObject.transform.parent = soundManager.transform;
            emptyObject.AddComponent<AudioSource>();

            musicAudioSource = emptyObject.GetComponent<AudioSource>();
            audioData.currentAudioTrack = 0;
            musicAudioSource.clip = audioData.music[audioData.currentAudioTrack];

            musicAudioSource.loop = false;
            musicAudioSource.Play();
        }
    }

    /// <summary>
    /// Picks a track index from 0 to Length-1, since the int Range excludes its maximum; for
    /// example, 3 tracks give 0, 1 or 2. It only prepares levelAudioSource, and FadeIn starts
    /// playback. With no tracks, levelAudioSource keeps its previous value.
    /// </summary>
    public void PlayRandomMusic()
    {
        if (audioData.music.Length > 0)
        {
            emptyObject = new GameObject("Audio Clip: Music");
            audioData.currentAudioTrack = UnityEngine.Random.Range(0, audioData.music.Length);
            emptyObject.transform.parent = soundManager.transform;
            emptyObject.AddComponent<AudioSource>();

            levelAudioSource = emptyObject.GetComponent<AudioSource>();
            levelAudioSource.clip = audioData.music[audioData.currentAudioTrack];
            levelAudioSource.loop = true;
            levelAudioSource.playOnAwake = false;
        }
    }
    /// <summary>
    /// Uses index 7, so audioData.sound needs at least 8 entries.
    /// </summary>
    public void AudioTime()
    {
        emptyObject = new GameObject("Audio Clip: Time");
        emptyObject.transform.parent = soundManager.transform;
        emptyObject.AddComponent<AudioSource>();
        emptyObject.GetComponent<AudioSource>().clip = audioData.sound[7];
        emptyObject.GetComponent<AudioSource>().loop = false;

        emptyObject.GetComponent<AudioSource>().Play();

        emptyObject.AddComponent<DestroyAudio>();
        emptyObject = null;

    }

    /// <summary>
    /// Lowers the volume linearly by startVolume/FadeTime per second, reaching 0 in about FadeTime
    /// seconds; for example, 0.8 over 1 s drops 0.8 per second. It then stops the source and
    /// restores startVolume so the next Play starts at the old level. A source already at 0 is just
    /// stopped.
    /// </summary>
    public IEnumerator FadeOut(AudioSource audioSource, float FadeTime)
    {
        float startVolume = audioSource.volume;
        while (audioSource.volume > 0)
        {
            audioSource.volume -= startVolume * Time.deltaTime / FadeTime;
            yield return null;
        }

        audioSource.Stop();
        audioSource.volume = startVolume;
    }

    // Fade in the audio
    public IEnumerator FadeIn(AudioSource audioSource, float FadeTime)
    {
        // With FadeTime 2, the volume rises 0.1 per second and reaches 1 after about 10 s.
        float fadeRate = 0.2f;
        // Starting from 0 before Play avoids a burst at the previous volume.
        audioSource.volume = 0;
        audioSource.Play();
        // One step per frame; the volume passes 1 slightly on the last step.
        while (audioSource.volume < 1.0f)
        {
            audioSource.volume += fadeRate * Time.deltaTime / FadeTime;
            yield return null;

        }

        // Clamps that overshoot back to exactly 1.
        audioSource.volume = 1f;
    }
}
