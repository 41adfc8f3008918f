using System.Runtime.InteropServices;

/// <summary>
/// An object starts a normal attack. Fixed layout, read with UsStructTo.BytesToStuct.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct UsAttackStartNotify
{
    public long session;
    public UsVector3 position;
    public int id;
    public int direction;
    public float move_dis;
}
