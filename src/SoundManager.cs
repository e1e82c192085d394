using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Plays the game's music and sound effects by clip name, from Resources under SOUNDS_PATH. One
/// object, kept across scenes, holds three sources: looping music, board and battle effects, and
/// UI effects. It is created on the first call.
/// </summary>
public class SoundManager : MonoBehaviour {

    const string SOUNDS_PATH = "Sounds/";

    static SoundManager _instance;

    AudioSource _musicSource;
    AudioSource _soundSource;
    AudioSource _soundUISource;
    Dictionary<string, AudioClip> _clips = new Dictionary<string, AudioClip>();

    static SoundManager Instance {
        get {
            if (_instance == null) {
                GameObject soundManagerObject = new GameObject("SoundManager");
                DontDestroyOnLoad(soundManagerObject);
                _instance = soundManagerObject.AddComponent<SoundManager>();
            }
            return _instance;
        }
    }

    void Awake() {
        _musicSource = gameObject.AddComponent<AudioSource>();
        _musicSource.loop = true;
        _soundSource = gameObject.AddComponent<AudioSource>();
        _soundUISource = gameObject.AddComponent<AudioSource>();
    }

    /// <summary>
    /// Music already playing the same clip goes on without restarting, so a scene change that asks
    /// for the same music does not interrupt it.
    /// </summary>
    public static void PlayMusic(string musicName) {
        AudioSource musicSource = Instance._musicSource;
        AudioClip clip = Instance.getClip(musicName);

        if (musicSource.isPlaying && musicSource.clip == clip) {
            return;
        }
        musicSource.clip = clip;
        musicSource.Play();
    }

    public static void StopMusic() {
        Instance._musicSource.Stop();
    }

    /// <summary>
    /// Volume from 0 (silent) to 1 (full).
    /// </summary>
    public static void SetMusicVolume(float volume) {
        Instance._musicSource.volume = volume;
    }

    public static void PlaySound(string soundName) {
        Instance._soundSource.PlayOneShot(Instance.getClip(soundName));
    }

    public static void PlaySoundUI(string soundName) {
        Instance._soundUISource.PlayOneShot(Instance.getClip(soundName));
    }

    AudioClip getClip(string clipName) {
        AudioClip clip;
        if (!_clips.TryGetValue(clipName, out clip)) {
            clip = Resources.Load<AudioClip>(SOUNDS_PATH + clipName);
            _clips[clipName] = clip;
        }
        return clip;
    }
}
