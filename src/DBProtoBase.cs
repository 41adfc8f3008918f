/// <summary>
/// Shared base data of the tables.
/// </summary>
public class DBProtoBase
{
}
