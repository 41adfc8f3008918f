using System.Runtime.InteropServices;

/// <summary>
/// A hit effect to play at a point of the scene. Fixed layout, read with UsStructTo.BytesToStuct.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct UsPlayEffectNotify
{
    public int type;
    public float x;
    public float y;
}
