using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The resource filter: versionConfig.txt names, for each lowest role level, the version list
/// ("version" + index) that the client needs ("level$index" a line). When the highest role level
/// asks for another list than the one in use, the client reloads with it.
/// </summary>
public class RFVersionManager
{
    public delegate void OnRFReload();
    public event OnRFReload resouceFilterReload;

    private static RFVersionManager s_Instance;
    private SortedDictionary<int, string> m_Levels = new SortedDictionary<int, string>();
    private string m_Current = string.Empty;
    private string m_Next = string.Empty;
    private bool m_NeedUpdate;

    public static RFVersionManager SharedInstance()
    {
        if (s_Instance == null)
        {
            s_Instance = new RFVersionManager();
        }
        return s_Instance;
    }

    public string CurrentVersionDataIndex
    {
        get { return m_Current; }
    }

    public string NextVersionDataIndex
    {
        get { return m_Next; }
    }

    /// <summary>
    /// Cleared once the list asked for is loaded: it becomes the one in use.
    /// </summary>
    public bool IsNeedUpdate
    {
        get { return m_NeedUpdate; }
        set
        {
            if (m_NeedUpdate && !value)
            {
                m_Current = m_Next;
                PlayerPrefs.SetString("RFVersionIndex", m_Current);
                PlayerPrefs.Save();
            }
            m_NeedUpdate = value;
        }
    }

    public void InitVersionDatas(string text)
    {
        m_Levels.Clear();
        foreach (string line in text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
        {
            string[] parts = line.Split('$');
            int level;
            if (parts.Length == 2 && int.TryParse(parts[0], out level))
            {
                m_Levels[level] = parts[1].Trim();
            }
        }
    }

    public bool IsNeedResourceFilter()
    {
        return m_Levels.Count > 0;
    }

    public void ReadLocalVersionData()
    {
        m_Current = PlayerPrefs.GetString("RFVersionIndex", string.Empty);
    }

    public void OnRoleLevelInitOrChanged(int level)
    {
        if (!IsNeedResourceFilter())
        {
            return;
        }
        string index = string.Empty;
        foreach (KeyValuePair<int, string> pair in m_Levels)
        {
            if (level >= pair.Key)
            {
                index = pair.Value;
            }
        }
        if (index != m_Current && !m_NeedUpdate)
        {
            m_Next = index;
            m_NeedUpdate = true;
            if (resouceFilterReload != null)
            {
                resouceFilterReload();
            }
        }
    }
}
