using System.Runtime.InteropServices;

/// <summary>
/// An object starts a skill. Fixed layout, read with UsStructTo.BytesToStuct.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct UsSkillStartNotify
{
    public long session;
    public UsVector3 position;
    public int id;
    public int direction;
}
