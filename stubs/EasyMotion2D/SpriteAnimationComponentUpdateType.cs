// Stand-in for the EasyMotion2D 2D sprite animation plug-in: the moments at which a sprite
// animation calls its component update handlers.
namespace EasyMotion2D
{
    public enum SpriteAnimationComponentUpdateType
    {
        UpdateSprite,
    }
}
