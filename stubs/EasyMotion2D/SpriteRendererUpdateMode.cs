// Stand-in for the EasyMotion2D 2D sprite animation plug-in: when a sprite renderer updates.
namespace EasyMotion2D
{
    public enum SpriteRendererUpdateMode
    {
        Update,
        FixedUpdate,
        KeepAlpha,
    }
}
