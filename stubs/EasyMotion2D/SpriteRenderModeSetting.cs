// Stand-in for the EasyMotion2D 2D sprite animation plug-in: SpriteRenderModeSetting, the blending
// setting a sprite renderer draws with (nothing is drawn here).
namespace EasyMotion2D
{
    public class SpriteRenderModeSetting : UnityEngine.Object
    {
    }
}
