// Stand-in for the EasyMotion2D 2D sprite animation plug-in: Sprite, one image of a sprite sheet
// (named; there is no image data here).
namespace EasyMotion2D
{
    public class Sprite : UnityEngine.Object
    {
    }
}
