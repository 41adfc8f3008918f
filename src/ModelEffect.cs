/// <summary>
/// One row of the effect table: the clip to play, the sprite part (Colligation) it is placed at
/// with its offsets, and its RenderMode.
/// </summary>
public class ModelEffect
{
    public int Id;
    public string Name;
    public string Colligation;
    public float X_Dis;
    public float Y_Dis;
    public int RenderMode;
}
