using System.Runtime.InteropServices;

/// <summary>
/// A transfer point is removed. Fixed layout, read with UsStructTo.BytesToStuct.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct UsPveClearCross
{
    public int id;
    public long session;
    public long target_session;
}
