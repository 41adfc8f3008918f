using System.Runtime.InteropServices;

/// <summary>
/// An object is knocked back. Fixed layout, read with UsStructTo.BytesToStuct.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct UsUnderAttackMoveNotify
{
    public long session;
    public UsVector3 position;
    public int change_dir;
    public int dir;
    public float speed;
    public float dis;
}
