using System.Runtime.InteropServices;

/// <summary>
/// A player moves on to another scene. Fixed layout, read with UsStructTo.BytesToStuct.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct UsPvePosition
{
    public long session;
    public int scene_id;
    public UsVector3 position;
}
