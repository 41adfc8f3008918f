using System.Runtime.InteropServices;

/// <summary>
/// A monster is spawned. Fixed layout, read with UsStructTo.BytesToStuct.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct UsPveAddMonster
{
    public long session;
    public UsVector3 position;
    public int brush_monster_index;
    public int model_id;
    public int order_id;
    public long target_session;
    public int dir;
}
