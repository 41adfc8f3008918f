/*
 * Holds two sprite render mode settings, additive and alpha-blended, as an editable asset.
 */
using UnityEngine;
using EasyMotion2D;

public class RenderModeAsset : ScriptableObject
{
    public SpriteRenderModeSetting m_Additive;
    public SpriteRenderModeSetting m_AlphaBlend;
}
