using System.Runtime.InteropServices;

/// <summary>
/// A position or direction as the server sends it inside the fixed-layout messages.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct UsVector3
{
    public float x;
    public float y;
    public float z;
}
