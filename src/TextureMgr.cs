using UnityEngine;

/// <summary>
/// Gives a UITexture a material that shows the texture at a resource path, and hands the texture to
/// the BundleManager, which puts in the texture of that path's bundle once the bundle is loaded.
/// </summary>
public class TextureMgr
{
    public Material GetMaterialPath(string path, UITexture texture, bool shared)
    {
        Material material = shared && texture.material != null ? texture.material : new Material(texture.material);
        material.mainTexture = Resources.Load(path, typeof(Texture)) as Texture;
        texture.MaterialPath = BundleManager.GetDownLoadAssetPath(path);
        Singleton<Client>.Instance.BundleManager.AddUiTexrture(new AtlasInfo { Tex = texture });
        return material;
    }
}
