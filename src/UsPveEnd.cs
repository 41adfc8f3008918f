using System.Runtime.InteropServices;

/// <summary>
/// The end of a battle. Fixed layout, read with UsStructTo.BytesToStuct.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct UsPveEnd
{
    public int result;
    public int star;
    public int time;
    public int death_monster;
}
