using System.Runtime.InteropServices;

/// <summary>
/// A room ping reply for one role. Fixed layout, read with UsStructTo.BytesToStuct.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct UsPingNotify
{
    public long role_id;
    public int time;
}
