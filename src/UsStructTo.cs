using System;
using System.Runtime.InteropServices;

/// <summary>
/// Maps the raw bytes of a fixed-layout message onto its Us* struct.
/// </summary>
public class UsStructTo
{
    /// <summary>
    /// The buffer may be longer than the message (MemoryStream.GetBuffer), so only the struct's
    /// size is copied; a shorter buffer leaves the remaining fields zero.
    /// </summary>
    public static object BytesToStuct(byte[] bytes, Type type)
    {
        int size = Marshal.SizeOf(type);
        IntPtr ptr = Marshal.AllocHGlobal(size);
        try
        {
            Marshal.Copy(new byte[size], 0, ptr, size);
            int count = (bytes == null) ? 0 : Math.Min(bytes.Length, size);
            if (count > 0)
            {
                Marshal.Copy(bytes, 0, ptr, count);
            }
            return Marshal.PtrToStructure(ptr, type);
        }
        finally
        {
            Marshal.FreeHGlobal(ptr);
        }
    }

    /// <summary>
    /// The raw bytes of a fixed-layout message.
    /// </summary>
    public static byte[] StructToBytes(object structure)
    {
        byte[] bytes = new byte[Marshal.SizeOf(structure)];
        IntPtr ptr = Marshal.AllocHGlobal(bytes.Length);
        try
        {
            Marshal.StructureToPtr(structure, ptr, false);
            Marshal.Copy(ptr, bytes, 0, bytes.Length);
        }
        finally
        {
            Marshal.FreeHGlobal(ptr);
        }
        return bytes;
    }
}
