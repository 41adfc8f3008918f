using System.Runtime.InteropServices;

/// <summary>
/// One buff slot of NewUsBuffers, read by ModelBufferParams.ParseBuffer.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct UsBuffer
{
    public int effect_id;
    public int level;
    public int time;
    public int param1;
    public int param2;
    public int param3;
}
