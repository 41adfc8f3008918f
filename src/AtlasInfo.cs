/// <summary>
/// An atlas or texture whose material is loaded from a bundle after the widget is shown.
/// </summary>
public class AtlasInfo
{
    public UIAtlas Atlas;
    public UITexture Tex;
}
