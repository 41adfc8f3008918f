/// <summary>
/// The treasure market list, as the text the server sends it in.
/// </summary>
public class Treasure
{
    public string MarketList = string.Empty;

    public void parseString(string text)
    {
        MarketList = text == null ? string.Empty : text;
    }
}
