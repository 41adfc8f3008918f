using UnityEngine;

/// <summary>
/// Gives a UITexture a material that shows the texture at a resource path.
/// </summary>
public class TextureMgr
{
    public Material GetMaterialPath(string path, UITexture texture, bool shared)
    {
        Material material = shared && texture.material != null ? texture.material : new Material(texture.material);
        material.mainTexture = Resources.Load(path, typeof(Texture)) as Texture;
        texture.MaterialPath = path;
        return material;
    }
}
