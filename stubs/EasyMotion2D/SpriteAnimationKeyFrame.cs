// Stand-in for the EasyMotion2D 2D sprite animation plug-in: one key frame of an animation
// component, the sprite that component shows and where, from that frame on.
namespace EasyMotion2D
{
    public class SpriteAnimationKeyFrame
    {
        public float time;
        public Sprite sprite;
        public UnityEngine.Vector2 position;
    }
}
