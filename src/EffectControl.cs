using UnityEngine;

/// <summary>
/// A pooled sprite effect of the battle scene (SceneControl.GetEffect): plays a clip at a point
/// for a time, once, or until it is stopped, then leaves Working and Visible false for reuse.
/// </summary>
public class EffectControl : ControlActionBase
{
    private float m_fBeginTime;
    //above 0: the effect plays this long, in seconds
    private float m_fTime;
    //with no time: 1 ends with the clip, 0 plays until StopEffect
    private int m_iCount;

    void Awake()
    {
        Start();
    }

    void Update()
    {
        if (!Working)
        {
            return;
        }

        if (m_fTime > 0f)
        {
            if (Time.time - m_fBeginTime >= m_fTime)
            {
                StopEffect();
            }
        }
        else if ((m_iCount > 0) && ((m_sAnimation == null) || !m_sAnimation.isPlaying))
        {
            StopEffect();
        }
    }

    /// <summary>
    /// Plays the clip name at (x, y) for time seconds (above 0), else once (count 1) or until
    /// StopEffect (count 0), blended by renderMode (a RenderMode).
    /// </summary>
    public void PlayEffect(string name, float time, int renderMode, int count, float x, float y)
    {
        transform.position = new Vector3(x, y, transform.position.z);

        if (SpriteRender != null)
        {
            switch (renderMode)
            {
                case (int)RenderMode.RENDER_ADD:
                    SpriteRender.renderMode = RRenderModelAsset.RenderMode.m_Additive;
                    break;
                case (int)RenderMode.RENDER_ALPHABLEND:
                    SpriteRender.renderMode = RRenderModelAsset.RenderMode.m_AlphaBlend;
                    break;
            }
        }

        m_fTime = time;
        m_iCount = count;
        m_fBeginTime = Time.time;

        Working = true;
        Visible = true;

        if (m_sAnimation != null)
        {
            m_sAnimation.Play(name);
        }
    }

    /// <summary>
    /// Plays effect effectId once at (x, y) plus its offsets, facing dir.
    /// </summary>
    public void PlayEffect(int effectId, int dir, float x, float y)
    {
        m_sSceneControl = SceneControl.mSelf;
        if (m_sSceneControl == null)
        {
            return;
        }

        ModelEffect modelEffect = m_sSceneControl.GetEffectModelById(effectId);
        if (modelEffect == null)
        {
            return;
        }

        if (dir == 0)
        {
            dir = 1;
        }

        if (SpriteRender != null)
        {
            SpriteRender.localScale = new Vector2((dir < 0) ? -1f : 1f, 1f);
        }

        PlayEffect(modelEffect.Name, 0f, modelEffect.RenderMode, 1,
                   x + dir * modelEffect.X_Dis, y + modelEffect.Y_Dis);
    }

    /// <summary>
    /// Draws the effect at the depth of floor height y of the loaded level.
    /// </summary>
    public void SetDePth(int y)
    {
        if ((SpriteRender != null) && (LevelMgr.gNearRange != null))
        {
            SpriteRender.depth = LevelMgr.gNearRange.CalNearDepth(y);
        }
    }

    public void StopEffect()
    {
        if (m_sAnimation != null)
        {
            m_sAnimation.StopAll();
        }

        Working = false;
        Visible = false;
    }
}
