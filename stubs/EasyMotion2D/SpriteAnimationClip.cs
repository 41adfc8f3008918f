// Stand-in for the EasyMotion2D 2D sprite animation plug-in: SpriteAnimationClip, a named clip of
// animated parts (root and sub components with key frames) and events. It holds the data only.
using System.Collections.Generic;

namespace EasyMotion2D
{
    public class SpriteAnimationClip : UnityEngine.Object
    {
        public float length;
        public bool loop;
        public SpriteAnimationComponent root = new SpriteAnimationComponent();
        public SpriteAnimationComponent[] subComponents = new SpriteAnimationComponent[0];
        public SpriteAnimationEvent[] events = new SpriteAnimationEvent[0];

        /// <summary>
        /// A copy of the clip. With copyKeyFrames the components and their key frames are new
        /// objects too, so changing a key frame of the copy leaves the original alone.
        /// </summary>
        public static SpriteAnimationClip Duplicate(SpriteAnimationClip clip, bool copyKeyFrames)
        {
            SpriteAnimationClip copy = new SpriteAnimationClip();
            copy.name = clip.name;
            copy.length = clip.length;
            copy.loop = clip.loop;
            copy.events = clip.events;
            if (!copyKeyFrames)
            {
                copy.root = clip.root;
                copy.subComponents = clip.subComponents;
                return copy;
            }
            copy.root = CopyComponent(clip.root);
            copy.subComponents = new SpriteAnimationComponent[clip.subComponents.Length];
            for (int i = 0; i < clip.subComponents.Length; i++)
            {
                copy.subComponents[i] = CopyComponent(clip.subComponents[i]);
            }
            return copy;
        }

        static SpriteAnimationComponent CopyComponent(SpriteAnimationComponent src)
        {
            if (src == null)
            {
                return null;
            }
            SpriteAnimationComponent dest = new SpriteAnimationComponent();
            dest.name = src.name;
            dest.keyFrames = new SpriteAnimationKeyFrame[src.keyFrames.Length];
            for (int i = 0; i < src.keyFrames.Length; i++)
            {
                SpriteAnimationKeyFrame frame = new SpriteAnimationKeyFrame();
                frame.time = src.keyFrames[i].time;
                frame.sprite = src.keyFrames[i].sprite;
                frame.position = src.keyFrames[i].position;
                dest.keyFrames[i] = frame;
            }
            return dest;
        }

        internal IEnumerable<SpriteAnimationComponent> AllComponents()
        {
            if (root != null)
            {
                yield return root;
            }
            foreach (SpriteAnimationComponent c in subComponents)
            {
                if (c != null)
                {
                    yield return c;
                }
            }
        }
    }
}
