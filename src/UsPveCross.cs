using System.Runtime.InteropServices;

/// <summary>
/// A transfer point appears. Fixed layout, read with UsStructTo.BytesToStuct.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct UsPveCross
{
    public int id;
    public long session;
    public int order_id;
    public UsVector3 position;
    public int out_type;
    public int dir;
    public float zoom;
    public int count;
}
