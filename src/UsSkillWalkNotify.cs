using System.Runtime.InteropServices;

/// <summary>
/// An object starts a skill movement. Fixed layout, read with UsStructTo.BytesToStuct.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct UsSkillWalkNotify
{
    public long session;
    public float speed;
    public UsVector3 direction;
    public UsVector3 position;
}
