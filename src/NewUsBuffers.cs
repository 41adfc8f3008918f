using System.Runtime.InteropServices;

/// <summary>
/// Buffs for one scene object: the first number slots of buffer0 to buffer5 are used. Fixed
/// layout, read with UsStructTo.BytesToStuct.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct NewUsBuffers
{
    public long session_id;
    public int number;
    public UsBuffer buffer0;
    public UsBuffer buffer1;
    public UsBuffer buffer2;
    public UsBuffer buffer3;
    public UsBuffer buffer4;
    public UsBuffer buffer5;
}
