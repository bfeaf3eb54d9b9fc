/*
 * Keeps pools of AudioSource components on one GameObject and plays clips by name from everything
 * under Resources/Audio. Awake restores the background toggle, effect toggle and volume from
 * PlayerPrefs, with defaults of 1, 1 and 0.5. Start must run before any play call. It loads the
 * clips into a name-keyed dictionary and adds 5 background sources, 30 effect sources and 1 loop
 * source. Play calls take the first idle source in a pool and drop the sound if none is free. A
 * clip group plays in sequence on background source 0, and Update advances it each time that
 * source stops.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class AudioManager : MonoBehaviour
{
    /// <summary> 存放的音頻 </summary>
    List<AudioClip> audioGroup = new List<AudioClip>();

    public static AudioManager Instance;

    /// <summary>
    /// Index into audioGroup of the clip assigned to background source 0 during group playback.
    /// </summary>
    int playingIndex;

    /// <summary> 是否能播放List </summary>
    bool canPlayGroupAudio;

    /// <summary> 是否能播放audio </summary>
    private bool canPlayAudio;

    /// <summary>
    /// 1 means on and 0 means off; the value is kept in PlayerPrefs under the same key name.
    /// </summary>
    public int bgToggle;
    public int soundEffectToggle;
    /// <summary>
    /// Slot of the last effect source used; when every source is busy it is advanced by one
    /// instead.
    /// </summary>
    public int EffectIndex;
    /// <summary>
    /// Master volume. Every play call multiplies it by its own scale; ChangeVolume caps it at 1.
    /// </summary>
    public float volume;

    /// <summary>
    /// Pool sizes used by Start. Its loop bounds are offsets, so the pools get exactly bgnum, asnum
    /// and loopAuNum sources.
    /// </summary>
    int asnum = 30;        //同时播放的声音个数
    int bgnum = 5;         //可以播放的
    int loopAuNum=1;       //可以播放的循环声音的个数

    //音频字典，储存音频名字和音频数据
    private Dictionary<string, AudioClip> _soundDictionary;
    
    /// <summary>
    /// Created empty in Awake and filled in Start. A play call before Start finds no sources, and
    /// the clip dictionary is still null.
    /// </summary>
    public List<AudioSource> bgAudioSource;
    public List<AudioSource> audioSourceEffects;
    public List<AudioSource> loopAudioEffects;

    private void Awake()
    {
        //开关
        if (PlayerPrefs.HasKey("bgToggle"))
        {
            bgToggle = PlayerPrefs.GetInt("bgToggle");
        }
        else
        {
            PlayerPrefs.SetInt("bgToggle", 1);
            bgToggle = 1;
        }

        if (PlayerPrefs.HasKey("soundEffectToggle"))
        {
            soundEffectToggle = PlayerPrefs.GetInt("soundEffectToggle");
        }
        else
        {
            PlayerPrefs.SetInt("soundEffectToggle", 1);
            soundEffectToggle = 1;
        }
        if (PlayerPrefs.HasKey("volume"))
        {
            volume = PlayerPrefs.GetFloat("volume");
        }
        else
        {
         PlayerPrefs.SetFloat("volume", 0.5f);
            volume = 0.5f;
        }
        Instance = this;

        bgAudioSource = new List<AudioSource>();
        audioSourceEffects = new List<AudioSource>();
        loopAudioEffects = new List<AudioSource>();
    }
    
    void Start()
    {
        LoadAudio();

        AudioSource[] existingSources = GetComponents<AudioSource>();

        for (int i = 0; i < bgnum; i++)
        {
            AudioSource e_Bg = gameObject.AddComponent<AudioSource>();
            e_Bg.volume = volume;
            e_Bg.playOnAwake = false;
            // Background sources start non-looping; PlayBGAudio turns looping on per use.
            e_Bg.loop = false;
            bgAudioSource.Add(e_Bg);
        }
        
        for (int i = bgnum; i < asnum + bgnum; i++)
        {
            AudioSource e_ae = gameObject.AddComponent<AudioSource>();
            e_ae.volume = volume;
            e_ae.playOnAwake = false;
            e_ae.loop = false;
            audioSourceEffects.Add(e_ae);
        }

        for (int i = asnum + bgnum; i < asnum + bgnum + loopAuNum; i++)
        {
            AudioSource e_le = gameObject.AddComponent<AudioSource>();
            e_le.volume = volume;
            e_le.playOnAwake = false;
            e_le.loop = false;
            loopAudioEffects.Add(e_le);
        }
       
    }

    void Update()
    {
        if (canPlayGroupAudio)
        {
            if (canPlayAudio)
            {
                bgAudioSource[0].clip = audioGroup[playingIndex];
                bgAudioSource[0].Play();
                canPlayAudio = false;
            }

            if (!bgAudioSource[0].isPlaying)
            {
                // Worked example: with 6 clips the order is 0,1,2,3,0. With 2 clips it is 0,1,
                // then index 2 reaches the count and wraps to 0. So at most the first four clips
                // of a group are played.
                if (playingIndex >= 3)
                {
                    playingIndex = 0;
                }
                else
                {
                    playingIndex++;
                }

                if (playingIndex >= audioGroup.Count)
                {
                    playingIndex = 0;
                }

                // Setting this makes the next frame start the new index on source 0.
                canPlayAudio = true;

            }
        }
    }

    private void LoadAudio()
    {
        //加载所有的音频资源放入字典
        _soundDictionary = new Dictionary<string, AudioClip>();//初始化
        UnityEngine.Object[] _audioObject = Resources.LoadAll("Audio", typeof(AudioClip));//加载Resources/Audio下的所有AudioClip资源文件（包括子文件夹）
        foreach (AudioClip audioClip in _audioObject)
        {
            // Dictionary.Add throws on a duplicate key, so two clips with the same name under
            // Audio stop the loading.
            _soundDictionary.Add(audioClip.name, audioClip);
        }
    }

    /// <summary>
    /// Turning off stops every background source. Turning on resumes nothing; only later
    /// PlayBGAudio calls make sound.
    /// </summary>
    public void BGToggle( bool toggle)
    {
        if (toggle)
        {
            PlayerPrefs.SetInt("bgToggle", 1);
            bgToggle = 1;
        }
        else
        {
            PlayerPrefs.SetInt("bgToggle", 0);
            bgToggle = 0;
            foreach (var item in bgAudioSource)
            {
                item.Stop();
        }
    }
    }
    public void SoundEffectToggle( bool toggle)
    {
        if (toggle)
        {
            PlayerPrefs.SetInt("soundEffectToggle", 1);
            soundEffectToggle = 1;
        }
        else
        {
            PlayerPrefs.SetInt("soundEffectToggle", 0);
            soundEffectToggle = 0;
            foreach (var item in audioSourceEffects)
            {
                item.Stop();
        }
    }
    }


    /// <summary>
    /// Values above 1 become 1, with no lower clamp. Only the stored value changes; sources already
    /// set up keep their volume until ChangeAudioValue or the next play call.
    /// </summary>
    public void ChangeVolume(float num)
    {
        if(num> 1)
        {
            num = 1;
        }
        PlayerPrefs.SetFloat("volume", num);
        volume = num;
    }

    // c声音大小
    public void PlayBGAudio(string audioName, float c声音大小 = 1f, float c声音播放速度 = 1)
    {
        if (bgToggle==1)
        {
            if (!_soundDictionary.ContainsKey(audioName))//判断字典中是否有该音频的数据
            {
                return;
            }

            //遍历查找可以播放的AudioSource播放音频
            for (int i = 0; i < bgAudioSource.Count; i++)
            {
                // The first idle source wins. When all five are busy, the call returns without
                // playing anything.
                if (!bgAudioSource[i].isPlaying)//判断是否正在播放声音
                {
                    // Example: master volume 0.5 with a scale of 0.2 gives 0.1.
                    bgAudioSource[i].volume = volume * c声音大小;//0~1
                    bgAudioSource[i].pitch = c声音播放速度;      //0.01~2
                    bgAudioSource[i].clip = _soundDictionary[audioName];
                    bgAudioSource[i].Play();
                    // Looping is switched on after Play. The clip repeats until StopBGAudio,
                    // BGToggle(false) or a clip group stops that source.
                    bgAudioSource[i].loop = true ;
                    return;
                }
            }
        }
    }
    public void StopBGAudio(string audioName)
    {
        // While background sound is off, stop requests are ignored.
        if (bgToggle == 1)
        {
            if (!_soundDictionary.ContainsKey(audioName))//判断字典中是否有该音频的数据
            {
                return;
            }

            //遍历查找正在播放该音频的AudioSource
            for (int i = 0; i < bgAudioSource.Count; i++)
            {
                // Matches on clip name, which is also the dictionary key, so every source holding
                // that clip is stopped.
                if (bgAudioSource[i]!=null&& bgAudioSource[i].clip != null && bgAudioSource[i].clip.name == audioName)
                {
                    bgAudioSource[i].Stop();
                }
            }
        }
    }
    // c声音大小
    public void PlayAudioEffect(string audioEffectName, float c声音大小=1f,float c声音播放速度 = 1)
    {
        if (soundEffectToggle == 1)
        {
            if (!_soundDictionary.ContainsKey(audioEffectName))//判断字典中是否有该音频的数据
            {
                return;
            }
            //遍历查找可以播放的AudioSource播放音频
            for (int i = 0; i < audioSourceEffects.Count; i++)
            {
                if (!audioSourceEffects[i].isPlaying)//判断是否正在播放声音
                {
                    audioSourceEffects[i].volume = volume * c声音大小;
                    audioSourceEffects[i].pitch = c声音播放速度;    //0.01~2        
                    audioSourceEffects[i].PlayOneShot(_soundDictionary[audioEffectName]);//PlayOneShot可以让声音叠加叠加响再叠加~
                    EffectIndex = i;
                    return;
                }
            }
            // Reached only when all 30 effect sources are busy. The sound is dropped and
            // EffectIndex moves one slot on, wrapping from 29 to 0.
            if (EffectIndex < asnum - 1)
            {
                EffectIndex = EffectIndex + 1;
            }
            else
            {
                EffectIndex = 0;
            }
        }
    }

    public void PlayAudioDieEffect( int cType)
    {
        // Plays one fixed effect at a tenth of the master volume.
        PlayAudioEffect("受击",0.1f);
    }

    /// <summary>
    /// An empty list is ignored. The list is stored by reference, so later changes to the caller's
    /// list change what plays. Update starts clip 0 on the next frame.
    /// </summary>
    public void PlayAudioGroup(List<AudioClip> clips, float c声音大小 = 1f, float c声音播放速度 = 1)
    {
        if (clips.Count > 0)
        {
            for (int i = 0; i < bgAudioSource.Count; i++)
            {
                bgAudioSource[i].Stop();
            }

            bgAudioSource[0].volume = volume * c声音大小;
            bgAudioSource[0].pitch = c声音播放速度;
            // Without looping, source 0 goes idle at the end of each clip, which is what lets
            // Update move to the next one.
            bgAudioSource[0].loop = false;
            audioGroup = clips;
            canPlayGroupAudio = true;
            canPlayAudio = true;
            playingIndex = 0;
        }
    }

    public void StopAudioGroup()
    {
        // Both flags are cleared, so Update does not start another clip after the sources stop.
        canPlayGroupAudio = false;
        canPlayAudio = false;
        for (int i = 0; i < bgAudioSource.Count; i++)
        {
            bgAudioSource[i].Stop();
        }
    }

    public void PlayTouchLoopAudioEffect( float c声音大小 = 1f, float c声音播放速度 = 1)
    {
        if (soundEffectToggle == 1)
        {
            if (!_soundDictionary.ContainsKey("点击_加点升级等"))//判断字典中是否有该音频的数据
            {
                return;
            }
            loopAudioEffects[0].volume = volume * c声音大小;
            loopAudioEffects[0].pitch = c声音播放速度;    //0.01~2        
            loopAudioEffects[0].clip = _soundDictionary["点击_加点升级等"];
            loopAudioEffects[0].Play();
            loopAudioEffects[0].loop = true;
        }
    }

    public void StopTouchLoopAudioEffect()
    {
        // Only turns looping off, so the current pass of the clip finishes instead of stopping at
        // once.
        loopAudioEffects[0].loop = false;
    }

    //修改声音后修改所用加载的声音大小

    public void ChangeAudioValue()
    {
        // Resets every source to the plain master volume, which drops any per-call scale that play
        // calls set.
        foreach (var item in bgAudioSource)
        {
            item.volume = volume;
        }
        foreach (var item in audioSourceEffects)
        {
            item.volume = volume;
        }
        foreach (var item in loopAudioEffects)
        {
            item.volume = volume;
        }
    }
}
