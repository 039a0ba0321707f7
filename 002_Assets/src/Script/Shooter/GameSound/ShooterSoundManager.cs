/*
 * Plays shooter sound effects and music only while the player's sound and music settings allow it.
 * Start copies both settings from GameContext and registers OnSettingChange, so the cached flags
 * follow later changes. The PlayEffect and PlayMusic overrides check only those cached flags
 * before handing the request to the base manager. Start also passes a fixed set of clip names to
 * the base class's Loop and WarmUp.
 */
using UnityEngine;
using Yx.Sounds;
using Yx.Cs;

/// <summary>
/// 对SFX和BGM做特殊处理
/// </summary>
public class ShooterSoundManager : AbsSoundManager<ShooterSoundManager>
{
    public bool setting_sound;
    public bool setting_music;

    public void Start()
    {
        // 音乐开关注册
        GetComponent<AudioListener>().enabled = true;
        // The flags are read only once here. After this, only the listeners registered below
        // update them, so both registrations must stay or the cached values go stale.
        setting_sound = GameContext.Instance.setting_sound;
        setting_music = GameContext.Instance.setting_music;
        GameContext.Instance.RegisterKvListener<bool>("setting_sound", OnSettingChange);
        GameContext.Instance.RegisterKvListener<bool>("setting_music", OnSettingChange);

        Loop("fx_heart");
        Loop("fx_lottery");
        Loop("fx_uav");
        Loop("fx_vehicle");
        Loop("m_startmenu");
        Loop("m_startmenu2");
        Loop("fx_bullettime1");
        // 预加载
        WarmUp("fx_assualt1");
        WarmUp("fx_assualt2");
        WarmUp("fx_assualt3");
        WarmUp("fx_assualt4");
        WarmUp("fx_assualt5");
        WarmUp("fx_sniper1");
        WarmUp("fx_sniper2");
        WarmUp("fx_sniper3");
        WarmUp("fx_gatlinshot");
        WarmUp("fx_hit1");
        WarmUp("fx_hit2");
        WarmUp("fx_bullet");
        WarmUp("fx_explode1");
        WarmUp("fx_explode2");
    }

    /// <summary>
    /// Turning sound off stops effects that are already playing. Turning it back on starts nothing,
    /// so effects return only with the next PlayEffect call. Turning music on always plays
    /// m_startmenu, whichever menu or level is running. Keys other than the two registered ones
    /// fall through the switch untouched.
    /// </summary>
    private void OnSettingChange(string key, bool oldValue, bool newValue, object[] messages)
    {
        switch (key)
        {
            case "setting_sound":
                setting_sound = newValue;
                if (!setting_sound)
                {
                    StopAllEffect();
                }
                break;
            case "setting_music":
                setting_music = newValue;
                if (!setting_music)
                {
                    StopAllMusic();
                }
                else
                {
                    PlayMusic("m_startmenu");
                }
                break;
        }
    }

    /// <summary>
    /// SFX统一播放
    /// </summary>
    public override void PlayEffect(AudioSource audioSource, bool restart = false)
    {
        // A request made while sound is off is dropped, not queued, so it will not play later when
        // sound is turned back on.
        if (setting_sound)
        {
            base.PlayEffect(audioSource, restart);
        }
    }
    /// <summary>
    /// SFX统一播放
    /// </summary>
    public override void PlayEffect(AudioSource audioSource, Vector3 position)
    {
        if (setting_sound)
        {
            base.PlayEffect(audioSource, position);
        }
    }
    /// <summary>
    /// BGM统一播放
    /// </summary>
    public override void PlayMusic(AudioSource audioSource)
    {
        // Music requested while music is off is simply discarded. The setting listener above is
        // what starts music again.
        if (setting_music)
        {
            base.PlayMusic(audioSource);
        }
    }
}
