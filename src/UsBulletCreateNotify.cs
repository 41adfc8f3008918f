using System.Runtime.InteropServices;

/// <summary>
/// A bullet fired by another role. Fixed layout, read with UsStructTo.BytesToStuct.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct UsBulletCreateNotify
{
    public long attacksession;
    public long role_session;
    public int emitterId;
    public long StartSessionID;
}
