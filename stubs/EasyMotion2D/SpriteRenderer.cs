// Stand-in for the EasyMotion2D 2D sprite animation plug-in: SpriteRenderer, the component that
// draws the animated parts of a sprite. Nothing is drawn here; it holds the parts (SpriteTransform
// by name), the flip/scale, the depth, the colour and the render and update modes (the host prints
// where it would draw).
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

        public override string ToString()
        {
            Vector3 p = transform.position;
            return "sprite (" + p.x.ToString("0.#") + ", " + p.y.ToString("0.#") + ")" + (localScale.x < 0f ? " flipped" : "")
                + (color.Equals(Color.white) ? "" : " tinted") + (enabled ? "" : " hidden");
        }

        internal void ClearSpriteTransforms()
        {
            m_Transforms.Clear();
        }
    }
}
