// Stand-in for the EasyMotion2D 2D sprite animation plug-in: SpriteAnimation, the component that
// plays named clips on the SpriteRenderer of its GameObject. It keeps the clips by name, the playing
// clip and its time; each frame it advances the time, sends the clip's events to the GameObject by
// method name, sets the renderer's parts from the key frames and calls the UpdateSprite handlers.
// A clip that is not looped stops at its length.
using System.Collections.Generic;
using UnityEngine;

namespace EasyMotion2D
{
    public class SpriteAnimation : MonoBehaviour
    {
        public delegate void SpriteAnimatonDelegate(SpriteAnimation ani);

        public bool animateOnlyIfVisible;
        public bool autoApplyAfterUpdate;
        public bool playAutomatically;
        public SpriteRendererUpdateMode updateMode = SpriteRendererUpdateMode.Update;

        readonly Dictionary<string, SpriteAnimationClip> m_Clips = new Dictionary<string, SpriteAnimationClip>();
        readonly Dictionary<SpriteAnimationComponentUpdateType, SpriteAnimatonDelegate> m_Handlers =
            new Dictionary<SpriteAnimationComponentUpdateType, SpriteAnimatonDelegate>();

        SpriteAnimationClip m_Playing;
        float m_fTime;
        bool m_bPlaying;

        public bool isPlaying
        {
            get { return m_bPlaying; }
        }

        public void AddClip(SpriteAnimationClip clip, string newName)
        {
            if (clip != null && newName != null)
            {
                m_Clips[newName] = clip;
            }
        }

        /// <summary>
        /// Plays the clip of that name from its start. Without such a clip nothing plays and false
        /// is returned.
        /// </summary>
        public bool Play(string name)
        {
            SpriteAnimationClip clip;
            if (name == null || !m_Clips.TryGetValue(name, out clip))
            {
                StopAll();
                return false;
            }
            m_Playing = clip;
            m_fTime = 0f;
            m_bPlaying = true;
            CalculateData();
            return true;
        }

        public void StopAll()
        {
            m_bPlaying = false;
        }

        public void Clear()
        {
            StopAll();
            m_Playing = null;
            m_Clips.Clear();
        }

        public void AddComponentUpdateHandler(SpriteAnimationComponentUpdateType type, SpriteAnimatonDelegate handler)
        {
            SpriteAnimatonDelegate d;
            m_Handlers.TryGetValue(type, out d);
            m_Handlers[type] = d + handler;
        }

        public void RemoveComponentUpdateHandler(SpriteAnimationComponentUpdateType type, SpriteAnimatonDelegate handler)
        {
            SpriteAnimatonDelegate d;
            if (m_Handlers.TryGetValue(type, out d))
            {
                m_Handlers[type] = d - handler;
            }
        }

        /// <summary>
        /// Sets the renderer's parts to the pose of the current clip at the current time, then calls
        /// the UpdateSprite handlers.
        /// </summary>
        public void CalculateData()
        {
            SpriteRenderer render = GetComponent<SpriteRenderer>();
            if (render != null && m_Playing != null)
            {
                foreach (SpriteAnimationComponent component in m_Playing.AllComponents())
                {
                    if (component.name == null)
                    {
                        continue;
                    }
                    SpriteTransform part = render.GetOrAddSpriteTransform(component.name);
                    foreach (SpriteAnimationKeyFrame frame in component.keyFrames)
                    {
                        if (frame != null && frame.time <= m_fTime)
                        {
                            part.sprite = frame.sprite;
                            part.position = frame.position;
                        }
                    }
                }
            }
            SpriteAnimatonDelegate d;
            if (m_Handlers.TryGetValue(SpriteAnimationComponentUpdateType.UpdateSprite, out d) && d != null)
            {
                d(this);
            }
        }

        void Update()
        {
            if (!m_bPlaying || m_Playing == null)
            {
                return;
            }
            SpriteAnimationClip clip = m_Playing;
            float from = (m_fTime <= 0f) ? -1f : m_fTime;
            m_fTime += Time.deltaTime;
            FireEvents(clip, from, m_fTime);
            if (clip.length <= 0f || m_fTime >= clip.length)
            {
                if (clip.loop && clip.length > 0f)
                {
                    m_fTime -= clip.length;
                    FireEvents(clip, -1f, m_fTime);
                }
                else
                {
                    m_fTime = Mathf.Max(clip.length, 0f);
                    m_bPlaying = false;
                }
            }
            if (m_Playing == clip)
            {
                CalculateData();
            }
        }

        void FireEvents(SpriteAnimationClip clip, float from, float to)
        {
            foreach (SpriteAnimationEvent evt in clip.events)
            {
                if (evt != null && evt.time > from && evt.time <= to && !string.IsNullOrEmpty(evt.functionName))
                {
                    gameObject.SendMessage(evt.functionName, evt, SendMessageOptions.DontRequireReceiver);
                }
            }
        }
    }
}
