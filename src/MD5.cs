using System;

/// <summary>
/// MD5 digests as lower-case hex.
/// </summary>
public class MD5
{
    public static string Encrypt(byte[] bytes)
    {
        using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
        {
            return BitConverter.ToString(md5.ComputeHash(bytes)).Replace("-", string.Empty).ToLowerInvariant();
        }
    }
}
