using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reads the data tables from data.pkg (mWWWdata): a "[Name]" line starts a table, then a line of
/// column names and one tab-separated row a line, the row's id first. Load("Data/Name") gives the
/// table as a WDBAsset, or null when the package has no such table.
/// </summary>
public class DataLoader
{
    public WWW mWWWdata;
    private WWW m_Parsed;
    private Dictionary<string, WDBAsset> m_Tables = new Dictionary<string, WDBAsset>();

    public void CloseData()
    {
        mWWWdata = null;
        m_Parsed = null;
        m_Tables.Clear();
    }

    public UnityEngine.Object Load(string name)
    {
        if (mWWWdata == null)
        {
            return null;
        }
        if (m_Parsed != mWWWdata)
        {
            Parse(GameDefine.GetUTF8StringWithoutBom(mWWWdata.bytes));
            m_Parsed = mWWWdata;
        }
        WDBAsset asset;
        m_Tables.TryGetValue(name.Substring(name.LastIndexOf('/') + 1), out asset);
        return asset;
    }

    public void UnLoad()
    {
    }

    private void Parse(string text)
    {
        m_Tables.Clear();
        WDBData table = null;
        foreach (string raw in text.Split('\n'))
        {
            string line = raw.TrimEnd('\r');
            if (line.StartsWith("[") && line.EndsWith("]"))
            {
                table = new WDBData();
                WDBAsset asset = ScriptableObject.CreateInstance<WDBAsset>();
                asset.m_Data = table;
                m_Tables[line.Substring(1, line.Length - 2)] = asset;
            }
            else if (table != null && line.Length > 0)
            {
                table.AddLine(line.Split('\t'));
            }
        }
    }
}
