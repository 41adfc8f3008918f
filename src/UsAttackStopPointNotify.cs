using System.Runtime.InteropServices;

/// <summary>
/// The stop point of an attack changes. Fixed layout, read with UsStructTo.BytesToStuct.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct UsAttackStopPointNotify
{
    public long session;
    public UsVector3 position;
    public UsVector3 stop_point;
    public int state;
}
