// Stand-in for the EasyMotion2D 2D sprite animation plug-in: an event of a clip. When the clip
// passes its time, the animation sends functionName with this event to its GameObject.
namespace EasyMotion2D
{
    public class SpriteAnimationEvent
    {
        public float time;
        public string functionName;
        public UnityEngine.Object objectReferenceParameter;
    }
}
