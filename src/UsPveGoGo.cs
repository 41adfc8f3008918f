using System.Runtime.InteropServices;

/// <summary>
/// The battle starts a scene order. Fixed layout, read with UsStructTo.BytesToStuct.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct UsPveGoGo
{
    public int scene_order;
}
