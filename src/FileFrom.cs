/// <summary>
/// Where a bundle is read from: the installed package, the local cache, or the download server.
/// version.txt stores the number.
/// </summary>
public enum FileFrom
{
    resourse = 0,
    cache = 1,
    downnew = 2,
}
