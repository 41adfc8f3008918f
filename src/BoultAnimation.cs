using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A frame animation of the object's sprite: the sprite names queued with SetSpriteName shown in
/// turn, mFPS a second, at ScaleX by ScaleY.
/// </summary>
[RequireComponent(typeof(UISprite))]
public class BoultAnimation : MonoBehaviour
{
    public delegate void OnPlayEnd();

    public float ScaleX = 1f;
    public float ScaleY = 1f;
    public int mFPS = 30;

    private List<string> m_SpriteList = new List<string>();
    private int m_Frame;
    private int m_Loop;
    private OnPlayEnd m_OnEnd;

    public void ClearSpriteList()
    {
        m_SpriteList.Clear();
    }

    public void SetSpriteName(string name)
    {
        m_SpriteList.Add(name);
    }

    /// <summary>
    /// Plays the frames for time seconds, then calls onEnd; loop is how many times the frames run
    /// (-1: until the time is up).
    /// </summary>
    public void PlayOneMoment(float time, int loop, OnPlayEnd onEnd)
    {
        transform.localScale = new Vector3(ScaleX, ScaleY, 1f);
        m_Frame = 0;
        m_Loop = loop;
        m_OnEnd = onEnd;
        InvokeRepeating("NextFrame", 0f, 1f / mFPS);
        Invoke("PlayEnd", time);
    }

    void NextFrame()
    {
        if (m_Loop < 0 || m_Frame < m_Loop * m_SpriteList.Count)
        {
            GetComponent<UISprite>().spriteName = m_SpriteList[m_Frame++ % m_SpriteList.Count];
        }
    }

    void PlayEnd()
    {
        CancelInvoke();
        m_OnEnd();
    }
}
