using System.Runtime.InteropServices;

/// <summary>
/// A monster AI moves towards a point. Fixed layout, read with UsStructTo.BytesToStuct.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct UsCInterimNotify
{
    public long session;
    public UsVector3 stop_point;
    public int dir;
    public float speed;
}
