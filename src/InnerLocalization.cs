using System;
using System.Collections.Generic;

/// <summary>
/// The texts shipped in the package (InnerText.txt), used before the data tables are loaded:
/// one key, a tab and the text a line.
/// </summary>
public class InnerLocalization
{
    private Dictionary<string, string> m_Texts = new Dictionary<string, string>();

    public void ChangedLanguage(byte[] bytes)
    {
        m_Texts.Clear();
        foreach (string line in GameDefine.GetUTF8StringWithoutBom(bytes).Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
        {
            int tab = line.IndexOf('\t');
            if (tab > 0)
            {
                m_Texts[line.Substring(0, tab)] = line.Substring(tab + 1).Replace("\\n", "\n");
            }
        }
    }

    public string GetLocalizationText(string key, string defaultText = "")
    {
        string text;
        return m_Texts.TryGetValue(key, out text) ? text : defaultText;
    }
}
