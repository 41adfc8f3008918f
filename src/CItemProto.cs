/// <summary>
/// What items of one kind share.
/// </summary>
public class CItemProto
{
    /// <summary>
    /// The NGUI colour (hex, no '#') of each quality, by quality: a name of quality q is shown
    /// as "[" + QuanlityColorString[q] + "]" + name + "[-]".
    /// </summary>
    public static string[] QuanlityColorString = new string[]
    {
        "ffffff",
        "00ff00",
        "0096ff",
        "c800ff",
        "ff9600",
        "ff0000",
    };
}
