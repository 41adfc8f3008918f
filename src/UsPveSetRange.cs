using System.Runtime.InteropServices;

/// <summary>
/// The range of a battle block. Fixed layout, read with UsStructTo.BytesToStuct.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct UsPveSetRange
{
    public long session;
    public int scene_order;
}
