using System.Runtime.InteropServices;

/// <summary>
/// The battle scene is initialised with an order. Fixed layout, read with UsStructTo.BytesToStuct.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct UsPveGameInitScene
{
    public int order_id;
}
