/*
 * Loads a text asset from Resources at the stored path and turns each line into a trimmed name and
 * value that HasName, GetFloat and GetString look up. Analyze must run before the getters find
 * anything, and each call clears the earlier pairs before reading again.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// A config text of the app's Resources (path without extension): one "name=value" a line.
/// </summary>
public class GemConfig
{
    private string m_sPath;
    private Dictionary<string, string> m_dValues = new Dictionary<string, string>();

    public GemConfig(string path)
    {
        m_sPath = path;
    }

    /// <summary>
    /// Reads the text; false when there is none.
    /// </summary>
    public bool Analyze()
    {
        m_dValues.Clear();

        TextAsset text = Resources.Load(m_sPath, typeof(TextAsset)) as TextAsset;
        if ((text == null) || (text.bytes.Length == 0))
        {
            return false;
        }

        foreach (string line in text.text.Split('\n'))
        {
            int equal = line.IndexOf('=');
            // A line with no '=' or one starting with '=' is skipped. For "speed = 1.5\r" the name
            // is "speed" and Trim drops the "\r" to give "1.5". A repeated name keeps its last
            // value.
            if (equal > 0)
            {
                m_dValues[line.Substring(0, equal).Trim()] = line.Substring(equal + 1).Trim();
            }
        }

        return true;
    }

    public bool HasName(string name)
    {
        return m_dValues.ContainsKey(name);
    }

    public float GetFloat(string name, float defaultValue)
    {
        string value;
        float result;
        // The invariant culture makes "1.5" parse the same on every device.
        if (m_dValues.TryGetValue(name, out value) &&
            float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out result))
        {
            return result;
        }

        return defaultValue;
    }

    public string GetString(string name, string defaultValue)
    {
        string value;
        return m_dValues.TryGetValue(name, out value) ? value : defaultValue;
    }
}
