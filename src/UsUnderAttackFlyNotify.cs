using System.Runtime.InteropServices;

/// <summary>
/// An object is knocked into the air. Fixed layout, read with UsStructTo.BytesToStuct.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct UsUnderAttackFlyNotify
{
    public long session;
    public UsVector3 position;
    public UsVector3 stop_point;
    public int dir;
    public int change_dir;
    public float angle;
}
