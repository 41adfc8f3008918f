/// <summary>
/// The columns of the Texts table.
/// </summary>
public class CClientTextTableField
{
    public const int m_nId = 0;
    public const int m_nText = 1;
}
