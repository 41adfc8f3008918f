/*
 * Decodes the downloaded server list bytes as UTF-8 text and reads it line by line. Each
 * recognised key fills its field, and each server line becomes a ServerNode in serverList, which
 * is cleared first. Analyse succeeds only when a game version was read and at least one server was
 * listed.
 */
using System;
using System.Collections;

/// <summary>
/// The server list: "key=value" lines for the download paths and the game version, and one
/// "server=id$name$host:port$is_new" line a game server. mPresentAward=1 shows the present award.
/// </summary>
public class ServerlistAnalyse
{
    public GameVersion gameversion;
    public string updatepath = string.Empty;
    public string mUpdateinfoURL = string.Empty;
    public string LinkURL = string.Empty;
    public string securityUrl = string.Empty;
    public bool mPresentAward;
    public ArrayList serverList = new ArrayList();

    public bool Analyse(byte[] bytes)
    {
        serverList.Clear();
        // Splitting on both CR and LF, with empty entries dropped, handles either line ending and
        // skips blank lines.
        foreach (string line in GameDefine.GetUTF8StringWithoutBom(bytes).Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
        {
            int eq = line.IndexOf('=');
            // Lines with no '=' or an empty key are skipped; unknown keys fall through the switch
            // unread.
            if (eq <= 0)
            {
                continue;
            }
            // Only the first '=' splits, so "LinkURL=a=b" gives the value "a=b".
            string value = line.Substring(eq + 1).Trim();
            switch (line.Substring(0, eq).Trim())
            {
                case "gameversion":
                    gameversion = GameVersion.AnalyseVersion(value);
                    break;
                case "updatepath":
                    updatepath = value;
                    break;
                case "mUpdateinfoURL":
                    mUpdateinfoURL = value;
                    break;
                case "LinkURL":
                    LinkURL = value;
                    break;
                case "securityUrl":
                    securityUrl = value;
                    break;
                case "mPresentAward":
                    mPresentAward = value == "1";
                    break;
                case "server":
                    string[] parts = value.Split('$');
                    ServerNode node = new ServerNode();
                    // "3$Alpha$host:80$0" gives id 3, name Alpha and is_new 0. A line with other
                    // than four parts, or with a non-numeric id or is_new, fails the whole parse
                    // and keeps the servers read before it.
                    if (parts.Length != 4 || !int.TryParse(parts[0], out node.server_ID) || !int.TryParse(parts[3], out node.is_new))
                    {
                        return false;
                    }
                    node.server_name = parts[1];
                    node.serverIp = parts[2];
                    serverList.Add(node);
                    break;
            }
        }
        return gameversion != null && serverList.Count > 0;
    }
}
