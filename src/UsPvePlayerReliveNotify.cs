using System.Runtime.InteropServices;

/// <summary>
/// An object revives at a position. Fixed layout, read with UsStructTo.BytesToStuct.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct UsPvePlayerReliveNotify
{
    public long session;
    public UsVector3 position;
    public int dir;
}
