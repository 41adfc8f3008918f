using UnityEngine;

/// <summary>
/// The project's UITexture helper: the texture at a resource path (given without its file
/// extension, which names the art's format).
/// </summary>
public static class UITextureExtension
{
    public static Texture2D AysnLoadTex(this UITexture texture, string path, string ext)
    {
        return Resources.Load(path, typeof(Texture2D)) as Texture2D;
    }
}
