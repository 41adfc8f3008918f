// Stand-in for the EasyMotion2D 2D sprite animation plug-in: one animated part (bone) of a clip,
// named like the SpriteTransform it drives, with its key frames.
namespace EasyMotion2D
{
    public class SpriteAnimationComponent
    {
        public string name;
        public SpriteAnimationKeyFrame[] keyFrames = new SpriteAnimationKeyFrame[0];
    }
}
