using System.Runtime.InteropServices;

/// <summary>
/// A transfer point, trap or monster placed before the battle starts. Fixed layout, read with
/// UsStructTo.BytesToStuct.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct UsPveBeforeInit
{
    public int type;
    public int id;
    public int order_id;
    public long session;
    public UsVector3 position;
    public int out_type;
    public int dir;
    public float zoom;
    public int next_scene;
}
