using System.Runtime.InteropServices;

/// <summary>
/// An object stops walking. Fixed layout, read with UsStructTo.BytesToStuct.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct UsWalkStopNotify
{
    public long session;
    public UsVector3 position;
    public UsVector3 direction;
    public int moveType;
}
