using System.Runtime.InteropServices;

/// <summary>
/// An object stops a skill movement. Fixed layout, read with UsStructTo.BytesToStuct.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct UsSkillWalkStopNotify
{
    public long session;
    public UsVector3 position;
    public UsVector3 direction;
}
