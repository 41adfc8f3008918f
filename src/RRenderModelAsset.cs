using UnityEngine;
using EasyMotion2D;

/// <summary>
/// The render mode settings sprites are drawn with (additive and alpha-blend), made once.
/// </summary>
public static class RRenderModelAsset
{
    private static RenderModeAsset s_RenderMode;

    public static RenderModeAsset RenderMode
    {
        get
        {
            if (s_RenderMode == null)
            {
                s_RenderMode = ScriptableObject.CreateInstance<RenderModeAsset>();
                s_RenderMode.m_Additive = new SpriteRenderModeSetting();
                s_RenderMode.m_AlphaBlend = new SpriteRenderModeSetting();
            }

            return s_RenderMode;
        }
    }
}
