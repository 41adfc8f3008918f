using System.Runtime.InteropServices;

/// <summary>
/// An object starts walking. Fixed layout, read with UsStructTo.BytesToStuct.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct UsWalkNotify
{
    public long session;
    public float speed;
    public UsVector3 direction;
    public UsVector3 position;
    public UsVector3 stop_point;
    public int moveType;
}
