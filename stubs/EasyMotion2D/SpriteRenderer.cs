// Stand-in for the EasyMotion2D 2D sprite animation plug-in: SpriteRenderer, the component that
// draws the animated parts of a sprite. Nothing is drawn here; it holds the parts (SpriteTransform
// by name), the flip/scale, the depth, the colour and the render and update modes.
using System.Collections.Generic;
using UnityEngine;

namespace EasyMotion2D
{
    public class SpriteRenderer : MonoBehaviour
    {
        public Vector2 localScale = Vector2.one;
        public int depth;
        public Color color = Color.white;
        public SpriteRenderModeSetting renderMode;
        public SpriteRendererUpdateMode updateMode = SpriteRendererUpdateMode.Update;

        readonly Dictionary<string, SpriteTransform> m_Transforms = new Dictionary<string, SpriteTransform>();

        /// <summary>
        /// The part of that name, or null when the current pose has no such part.
        /// </summary>
        public SpriteTransform GetSpriteTransform(string name)
        {
            SpriteTransform t;
            if (name != null && m_Transforms.TryGetValue(name, out t))
            {
                return t;
            }
            return null;
        }

        internal SpriteTransform GetOrAddSpriteTransform(string name)
        {
            SpriteTransform t;
            if (!m_Transforms.TryGetValue(name, out t))
            {
                t = new SpriteTransform();
                t.name = name;
                m_Transforms[name] = t;
            }
            return t;
        }

        internal void ClearSpriteTransforms()
        {
            m_Transforms.Clear();
        }
    }
}
