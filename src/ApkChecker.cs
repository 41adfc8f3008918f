using System.Collections.Generic;

/// <summary>
/// The application packages listed by the download server (apklist.txt).
/// </summary>
public class ApkChecker
{
    public List<string> mApkList = new List<string>();
}
