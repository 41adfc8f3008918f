/*
 * Parses dependency text into a map from each bundle to the bundles listed after it, and
 * GetDependencyList reads that map. Start without append throws away the earlier entries; with
 * append it adds to them.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Which bundles a bundle needs loaded first, from bundleDepend: one "bundle$dependency$..." a line.
/// </summary>
public class BundleDependencyManager
{
    private Dictionary<string, List<string>> m_Dependencies = new Dictionary<string, List<string>>();

    public void Start(bool append, string text)
    {
        if (!append)
        {
            m_Dependencies.Clear();
        }
        foreach (string line in text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
        {
            string[] parts = line.Split(new[] { '$' }, StringSplitOptions.RemoveEmptyEntries);
            // Example: "a$b$c" maps a to [b, c]. Empty fields are dropped, so "a$$b" maps a to
            // [b]. A line that names only a bundle is skipped, and a later line for the same
            // bundle replaces an earlier one.
            if (parts.Length > 1)
            {
                m_Dependencies[parts[0]] = new List<string>(parts).GetRange(1, parts.Length - 1);
            }
        }
    }

    public List<string> GetDependencyList(string bundle)
    {
        List<string> list;
        // An unknown bundle gives null, not an empty list.
        return m_Dependencies.TryGetValue(bundle, out list) ? list : null;
    }
}
