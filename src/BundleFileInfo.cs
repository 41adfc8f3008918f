/// <summary>
/// One entry of a version list: the file's MD5, where it is read from, and its size in bytes.
/// </summary>
public class BundleFileInfo
{
    public string MD5 = string.Empty;
    public FileFrom FileFrom;
    public int Size;

    public BundleFileInfo()
    {
    }

    public BundleFileInfo(string md5, FileFrom from, int size)
    {
        MD5 = md5;
        FileFrom = from;
        Size = size;
    }

    public void SetInfo(string md5, FileFrom from)
    {
        MD5 = md5;
        FileFrom = from;
    }
}
