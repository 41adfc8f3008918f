/// <summary>
/// The system cool-downs, as the text the server sends them in.
/// </summary>
public class SysCDGroup
{
    public string CDText = string.Empty;

    public void Init(string text)
    {
        CDText = text == null ? string.Empty : text;
    }
}
