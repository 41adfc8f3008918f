/// <summary>
/// Columns of the virtue table (CDataMgr.WingVirtue): the name, and the buffer of each of the
/// virtue's two attributes for each occupation, in the columns "Attr{occupation}_{type}".
/// </summary>
public static class WDB_WingVirtue
{
    public const int Name = 1;

    /// <summary>
    /// The buffer (a row of CDataMgr.MBuffers) that names the virtue's attribute type (1 or 2)
    /// for that occupation.
    /// </summary>
    public static int GetVirtueAttr(int id, int occupation, int type)
    {
        return CDataMgr.WingVirtue.GetData<int>(id, "Attr" + occupation + "_" + type);
    }
}
