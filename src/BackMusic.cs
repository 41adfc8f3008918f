/*
 * Creates one music object the first time Instance is read and keeps it across scene loads. Init
 * must run before SetSourseVol, because SetSourseVol uses the AudioSource that Init adds.
 */
using UnityEngine;

/// <summary>
/// The background music player, made on first use and kept across scenes.
/// </summary>
public class BackMusic : MonoBehaviour
{
    private static BackMusic s_Instance;
    private AudioSource m_Source;

    public static BackMusic Instance
    {
        get
        {
            if (s_Instance == null)
            {
                GameObject go = new GameObject("BackMusic");
                DontDestroyOnLoad(go);
                s_Instance = go.AddComponent<BackMusic>();
            }
            return s_Instance;
        }
    }

    public void Init()
    {
        // The null check lets Init run more than once without adding a second source.
        if (m_Source == null)
        {
            m_Source = gameObject.AddComponent<AudioSource>();
            m_Source.loop = true;
        }
    }

    public void SetSourseVol(float vol)
    {
        m_Source.volume = vol;
    }

    public void SetLisetnerMute(bool mute)
    {
        // Pauses the global audio listener, which mutes every sound in the game and not only this
        // music.
        AudioListener.pause = mute;
    }
}
