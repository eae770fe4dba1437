/*
 * Plays rows of the audio sheet by id. Rows of the looping type share the single looping music
 * source, and every other id gets its own effect source, made on first play and reused after that.
 * Both volumes are read from PlayerPrefs at each play, and Initialize must run first because it
 * makes the GameObject the sources live on.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 音频管理：按音频表播放，音乐与音效各有音量（保存在PlayerPrefs，默认1）。
/// </summary>
public class WAudioManager : WManager
{
    /// <summary>
    /// 音频表中循环播放的类型（背景音乐）。
    /// </summary>
    private const byte LoopSoundType = 3;

    private GameObject _audioGo;
    private AudioSource _music;
    private Dictionary<int, AudioSource> _effects = new Dictionary<int, AudioSource>();

    public override void Initialize()
    {
        _audioGo = new GameObject("WAudioManager");
        Object.DontDestroyOnLoad(_audioGo);
        _music = _audioGo.AddComponent<AudioSource>();
        _music.loop = true;
    }

    public float music_volume
    {
        get { return PlayerPrefs.GetFloat(WPlayerPrefsKey.Music_volume.ToString(), 1f); }
        set
        {
            PlayerPrefs.SetFloat(WPlayerPrefsKey.Music_volume.ToString(), value);
            _music.volume = value;
            // A volume of 0 or less stops the music; raising it again restarts playback only if a
            // clip was already set.
            if (value <= 0)
                _music.Stop();
            else if (_music.clip != null && !_music.isPlaying)
                _music.Play();
        }
    }

    public float effect_volume
    {
        get { return PlayerPrefs.GetFloat(WPlayerPrefsKey.Effect_volume.ToString(), 1f); }
        set { PlayerPrefs.SetFloat(WPlayerPrefsKey.Effect_volume.ToString(), value); }
    }

    public void Play(int id)
    {
        AudioRowData row = WEntry.instance.GetLogic<WSheetDataPool>().GetSheet<AudioSheetData>().GetRowData(id);
        AudioSource source;
        float volume;
        if (row.soundType == LoopSoundType)
        {
            source = _music;
            volume = music_volume;
        }
        else
        {
            if (!_effects.TryGetValue(id, out source))
            {
                source = _audioGo.AddComponent<AudioSource>();
                _effects.Add(id, source);
            }
            volume = effect_volume;
        }

        // The clip is rebuilt only when its name differs from the row's path, so replaying the
        // same id keeps its clip; the music source gets a new clip whenever a different loop row
        // plays.
        if (source.clip == null || source.clip.name != row.path)
            source.clip = AudioClip.Create(row.path, 1, 1, 44100, false);
        source.volume = volume;
        // At volume 0 the source gets the clip and the volume, but it is not started.
        if (volume > 0)
            source.Play();
    }
}
