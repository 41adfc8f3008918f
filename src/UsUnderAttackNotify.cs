using System.Runtime.InteropServices;

/// <summary>
/// An object is hit. Fixed layout, read with UsStructTo.BytesToStuct.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct UsUnderAttackNotify
{
    public long session;
    public UsVector3 position;
    public long attack_session;
    public float damage;
    public int dir;
    public int effect_id;
}
