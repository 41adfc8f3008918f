using System.Runtime.InteropServices;

/// <summary>
/// An object shakes after a hit. Fixed layout, read with UsStructTo.BytesToStuct.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct UsUnderAttackColorNotify
{
    public long session;
}
