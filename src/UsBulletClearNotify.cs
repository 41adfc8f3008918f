using System.Runtime.InteropServices;

/// <summary>
/// A bullet fired by another role ends. Fixed layout, read with UsStructTo.BytesToStuct.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct UsBulletClearNotify
{
    public long role_session;
    public long bullet_id;
    public long start_session_id;
    public int iNext;
}
