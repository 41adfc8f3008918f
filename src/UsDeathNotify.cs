using System.Runtime.InteropServices;

/// <summary>
/// An object dies. Fixed layout, read with UsStructTo.BytesToStuct.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct UsDeathNotify
{
    public long session;
    public UsVector3 stop_point;
    public int death_id;
    public int attack_dir;
    public long attack_session;
}
