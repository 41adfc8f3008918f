// Stand-in for the EasyMotion2D 2D sprite animation plug-in: SpriteTransform, one named part (bone)
// of a sprite renderer: its position relative to the renderer and the sprite it shows.
using UnityEngine;

namespace EasyMotion2D
{
    public class SpriteTransform
    {
        public string name;
        public Vector2 position;
        public Sprite sprite;
    }
}
