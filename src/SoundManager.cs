/*
 * Plays background music, attack sounds, fish-death sounds and other effects from AudioSources
 * added to one lazily created SoundManager object, loading clips by numeric id and caching them. A
 * single on/off value saved in PlayerPrefs drives three static channel states. Writing
 * SavePlayState stores the value and pushes it into each channel, and a channel switched on takes
 * the saved value rather than the one passed. While Locked is true, every channel setter ignores
 * writes.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class SoundManager : MonoBehaviour
{
    private const string SOUND_KEY = "SoundPlayState";

    private AudioSource bgmAS = null;
    /// <summary>
    /// Ten sources, so up to ten attack sounds can overlap; a request made while all ten are
    /// playing is dropped.
    /// </summary>
    private AudioSource[] attackAS = null;
    /// <summary>
    /// Grows on demand, up to 60 sources, for one-shot effects.
    /// </summary>
    private List<AudioSource> effectASList = null;
    private AudioSource fishDieAs = null;
    private Dictionary<int, AudioClip> audioClip = null;

    /// <summary>
    /// 线程同步对象
    /// </summary>
    public readonly object _syncObject = new object();

    private static SoundManager _Manage;
    public static SoundManager Manage
    {
        get
        {
            if (_Manage == null)
            {
                GameObject g_go = new GameObject();
                g_go.name = "SoundManager";
                // AddComponent runs Awake at once, so every source exists by the time Manage
                // returns.
                _Manage = g_go.AddComponent<SoundManager>();
            }
            return _Manage;
        }
    }

    void Awake()
    {
        effectASList = new List<AudioSource>();
        audioClip = new Dictionary<int, AudioClip>();
        bgmAS = createAudioSource();
        bgmAS.playOnAwake = false;
        bgmAS.loop = true;

        fishDieAs = createAudioSource();
        fishDieAs.playOnAwake = false;
        fishDieAs.loop = false;

        attackAS = new AudioSource[10];
        for (int i = 0; i < attackAS.Length; i++)
        {
            attackAS[i] = createAudioSource();
            attackAS[i].playOnAwake = false;
        }

        // Routes the stored value, default 1, through the channel setters so the channels start in
        // the saved state.
        SavePlayState = PlayerPrefs.GetInt(SOUND_KEY, 1);
    }

    public bool Locked
    {
        get
        {
            return _locked;
        }
        set
        {
            _locked = value;
        }
    }

    /// <summary>
    /// Static, like the channel states, so these values carry over to a new SoundManager instance.
    /// </summary>
    static bool _locked = false;

    static int _bgmState = 1;
    public int BGMPlayState
    {
        get
        {
            lock (_syncObject)
            {
                return _bgmState;
            }
        }
        set
        {
            lock (_syncObject)
            {
                if (Locked) return;

                // An unchanged value returns early, so writing the same state again does not
                // restart the music.
                if (_bgmState == value) return;
                _bgmState = value;

                if (value >= 1)
                {
                    // With 0 saved, writing 1 leaves _bgmState at 0 and the music off; only a
                    // saved value of 1 or more lets it play.
                    _bgmState = SavePlayState;
                }

                bgmAS.enabled = _bgmState >= 1;
                if (_bgmState >= 1)
                {
                    bgmAS.Play();
                }
                else
                {
                    bgmAS.Stop();
                }
            }
        }
    }

    static int _effectState = 1;

    public int EffectPlayState
    {
        get
        {
            return _effectState;
        }
        set
        {
            if (Locked) return;

            // There is no equality check here, so every write reapplies enabled and Stop to all
            // attack and effect sources.
            _effectState = value;

            if (value >= 1)
            {

                _effectState = SavePlayState;
            }

            for (int i = 0; i < attackAS.Length; i++)
            {
                attackAS[i].enabled = _effectState >= 1;
                if (_effectState <= 0)
                {
                    attackAS[i].Stop();
                }
            }

            for (int i = 0; i < effectASList.Count; i++)
            {
                effectASList[i].enabled = _effectState >= 1;
                if (_effectState <= 0)
                {
                    effectASList[i].Stop();
                }
            }
        }
    }

    static int _fishDieState = 1;
    public int FishDiePlayState
    {
        get
        {
            return _fishDieState;
        }
        set
        {
            if (Locked) return;
            if (_fishDieState == value) return;

            _fishDieState = value;

            if (value >= 1)
            {
                _fishDieState = SavePlayState;
            }

            fishDieAs.enabled = _fishDieState >= 1;
            if (_fishDieState >= 1)
            {
                // Switching the channel on plays whatever clip fishDieAs currently holds.
                fishDieAs.Play();
            }
            else
            {
                fishDieAs.Stop();
            }
        }
    }

    /// <summary>
    /// 保存声音的状态
    /// </summary>
    public int SavePlayState
    {
        get
        {
            int temp = PlayerPrefs.GetInt(SOUND_KEY, 1);
            return temp;
        }
        set
        {
            // Written before the channel setters run, because their on branches read SavePlayState
            // back.
            PlayerPrefs.SetInt(SOUND_KEY, value);

            BGMPlayState = value;
            EffectPlayState = value;
            FishDiePlayState = value;
        }
    }

    /// <summary>
    /// 播放背景音乐
    /// </summary>
    public void playBGM(int clipId)
    {
        bgmAS.Stop();
        bgmAS.clip = getAudioClip(clipId);
        // The clip is assigned even while music is off, so switching BGM on later plays it.
        if (BGMPlayState >= 1)
        {
            bgmAS.Play();
        }
    }

    public void setBGMPitch(int num)
    {
        bgmAS.pitch = num;
    }

    public void playAttack()
    {
        AudioSource audio = null;
        for (int i = 0; i < attackAS.Length; i++)
        {
            // Takes the first idle source; a stopped or finished source reports isPlaying as
            // false.
            if (!attackAS[i].isPlaying)
            {
                audio = attackAS[i];
                break;
            }
        }

        if (audio != null)
        {
            audio.Stop();
            if (EffectPlayState >= 1)
            {
                audio.Play();
            }
        }
    }

    public void setAttackSound(int clipId)
    {
        for (int i = 0; i < attackAS.Length; i++)
        {
            // All ten attack sources get the same clip.
            attackAS[i].clip = getAudioClip(clipId);
        }
    }

    public void playFishDie(int clipId)
    {
        // Only one fish-death sound plays at a time; calls made while one is playing are ignored,
        // not queued.
        if (fishDieAs.isPlaying) return;
        fishDieAs.Stop();
        fishDieAs.clip = getAudioClip(clipId);
        if (FishDiePlayState >= 1)
        {
            fishDieAs.Play();
        }
    }

    public void playEffect(int clipId)
    {
        // Checked first, so no clip is loaded while effects are off.
        if (EffectPlayState <= 0) return;

        AudioClip ac = getAudioClip(clipId);
        // Only logs when the clip is missing; execution continues.
        Debug.AssertFormat(ac != null, "audioClip is null clipId={0:D}", clipId);
        AudioSource audio = null;
        if (audio == null)
        {
            for (int i = 0; i < effectASList.Count; i++)
            {
                if (!effectASList[i].isPlaying)
                {
                    audio = effectASList[i];
                    break;
                }
            }
        }
        //当可用音频组件小于60的时候也没有可用的时候执行
        if (audio == null && effectASList.Count < 60)
        {
            audio = createAudioSource();
            effectASList.Add(audio);
        }

        if (audio != null)
        {
            audio.Stop();
            audio.clip = ac;
            audio.Play();
        }
    }

    AudioSource createAudioSource()
    {
        AudioSource soundSource = gameObject.AddComponent<AudioSource>();
        return soundSource;
    }

    AudioClip getAudioClip(int clipId)
    {
        // Ranges are tested from the highest down: 6000 and above, 5000-5999, 4000-4999,
        // 2000-3999, 1000-1999 and below 1000 each map to one folder and bundle, so 5123 loads
        // asset "5123" from slotmachine.
        if (!audioClip.ContainsKey(clipId))
        {
            if (clipId >= 6000)
            {
                audioClip.Add(clipId, ResourcesManage.Manage.loadAsset<AudioClip>("Chess/chessSoundClip/", "friedgoldenflower", clipId.ToString()));
            }
            else if (clipId >= 5000)
            {
                audioClip.Add(clipId, ResourcesManage.Manage.loadAsset<AudioClip>("SlotMachine/SoundClip/", "slotmachine", clipId.ToString()));
            }
            else if (clipId >= 4000)
            {
                audioClip.Add(clipId, ResourcesManage.Manage.loadAsset<AudioClip>("Login/", "login", clipId.ToString()));
            }
            else if (clipId >= 2000)
            {
                audioClip.Add(clipId, ResourcesManage.Manage.loadAsset<AudioClip>("Fish/SoundClip/", "fish", clipId.ToString()));
            }
            else if (clipId >= 1000)
            {
                audioClip.Add(clipId, ResourcesManage.Manage.loadAsset<AudioClip>("Hall/SoundClip/", "hall", clipId.ToString()));
            }
            else
            {
                audioClip.Add(clipId, ResourcesManage.Manage.loadAsset<AudioClip>("SoundClip/", "publicsound", clipId.ToString()));
            }
        }
        // Whatever loadAsset returned is cached, so each id is loaded at most once per instance.
        return audioClip[clipId];
    }
}
