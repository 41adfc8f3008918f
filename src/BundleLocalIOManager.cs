/*
 * Turns file names into cache paths and reads and writes the cache's version records. These are
 * the single resource version string, the name-to-MD5-and-origin list that
 * WriteCacheVersionTxtThread saves and ReadVersionText reads back, and version lists parsed from
 * text assets. Downloaded bytes go through WriteFile, which works out each name's cache path. The
 * thread variants queue the write on the thread pool, so their callbacks run on a worker thread
 * and not on Unity's main thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using UnityEngine;

/// <summary>
/// The local cache of downloaded files (GameDefine.BUNDLE_LOCAL_CACHE_PATH): the files, version.txt
/// (one "name$md5$from" a line) and ClientVersion.txt (the resource version the cache holds).
/// An asset "Assets/.../X.ext" is kept as "Assets/.../X.assetbundle"; other names are kept as they are.
/// </summary>
public class BundleLocalIOManager
{
    private const string CacheVersionFile = "ClientVersion.txt";

    public string GetAssetBundlePath(string name)
    {
        // Example: "Assets/UI/Main.prefab" keeps its folder and takes
        // BundleManager.AssetBundleExtension in place of ".prefab". A name without the "Assets/"
        // prefix, or without an extension, is returned unchanged.
        if (name.StartsWith("Assets/") && Path.HasExtension(name))
        {
            return Path.ChangeExtension(name, BundleManager.AssetBundleExtension);
        }
        return name;
    }

    public string GetLocalPath(string relativePath, FileFrom from)
    {
        if (from == FileFrom.resourse)
        {
            return GameDefine.BUN_LOCAL_ASSET_PATH + relativePath;
        }
        return "file://" + GameDefine.BUNDLE_LOCAL_CACHE_PATH + relativePath;
    }

    public bool CacheVerionIsExist()
    {
        return File.Exists(GameDefine.BUNDLE_LOCAL_CACHE_PATH + CacheVersionFile);
    }

    public string ReadCacheVersionFile()
    {
        string path = GameDefine.BUNDLE_LOCAL_CACHE_PATH + CacheVersionFile;
        // A missing version file gives an empty string. Trimming removes stray spaces and line
        // breaks, so the value compares as the bare version.
        return File.Exists(path) ? File.ReadAllText(path).Trim() : string.Empty;
    }

    public void WriteCacheVersionFile(string version)
    {
        // Creates the cache folder first, so the first write on a fresh install has somewhere to
        // go. It does nothing if the folder already exists.
        Directory.CreateDirectory(GameDefine.BUNDLE_LOCAL_CACHE_PATH);
        File.WriteAllText(GameDefine.BUNDLE_LOCAL_CACHE_PATH + CacheVersionFile, version);
    }

    public Dictionary<string, BundleFileInfo> ReadVersionText(string fileName)
    {
        Dictionary<string, BundleFileInfo> map = new Dictionary<string, BundleFileInfo>();
        string path = GameDefine.BUNDLE_LOCAL_CACHE_PATH + fileName;
        if (File.Exists(path))
        {
            foreach (string line in File.ReadAllLines(path))
            {
                string[] parts = line.Split('$');
                int from;
                // Lines without exactly three fields, or with an origin that is not a number, are
                // skipped. This file stores no sizes, so every entry gets 0. A repeated name keeps
                // its last line.
                if (parts.Length == 3 && int.TryParse(parts[2], out from))
                {
                    map[parts[0]] = new BundleFileInfo(parts[1], (FileFrom)from, 0);
                }
            }
        }
        return map;
    }

    /// <summary>
    /// Reads a version list: one "name$md5$size" a line.
    /// </summary>
    public Dictionary<string, BundleFileInfo> PraseVersionAsset(TextAsset asset, FileFrom from)
    {
        Dictionary<string, BundleFileInfo> map = new Dictionary<string, BundleFileInfo>();
        foreach (string line in asset.text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
        {
            string[] parts = line.Split('$');
            int size = 0;
            // A line needs at least a name and an MD5. A missing or unreadable size stays 0.
            // Example: "ui/a$abc$1024" gives MD5 "abc" and size 1024.
            if (parts.Length >= 2)
            {
                if (parts.Length > 2)
                {
                    int.TryParse(parts[2], out size);
                }
                map[parts[0]] = new BundleFileInfo(parts[1], from, size);
            }
        }
        return map;
    }

    public void Write(byte[] bytes, string name, Action<string> callback)
    {
        WriteFile(bytes, name);
        if (callback != null)
        {
            callback(name);
        }
    }

    /// <summary>
    /// Writes on a worker thread; the callback runs there once the file is written.
    /// </summary>
    public void WriteThread(byte[] bytes, string name, Action<string> callback)
    {
        ThreadPool.QueueUserWorkItem(delegate
        {
            // The callback runs on the worker thread, so it must not call Unity APIs that need the
            // main thread.
            Write(bytes, name, callback);
        });
    }

    public void WriteCacheVersionTxtThread(Dictionary<string, BundleFileInfo> map, Action<string> callback)
    {
        // The lines are built on the calling thread before the work is queued, so the worker never
        // reads the dictionary while callers may be changing it.
        List<string> lines = new List<string>();
        foreach (KeyValuePair<string, BundleFileInfo> pair in map)
        {
            // The origin is written as its integer value, which is the form ReadVersionText parses
            // back into FileFrom.
            lines.Add(pair.Key + "$" + pair.Value.MD5 + "$" + (int)pair.Value.FileFrom);
        }
        ThreadPool.QueueUserWorkItem(delegate
        {
            Directory.CreateDirectory(GameDefine.BUNDLE_LOCAL_CACHE_PATH);
            File.WriteAllLines(GameDefine.BUNDLE_LOCAL_CACHE_PATH + BundleManager.VersionTxt, lines.ToArray());
            if (callback != null)
            {
                callback(BundleManager.VersionTxt);
            }
        });
    }

    private void WriteFile(byte[] bytes, string name)
    {
        string path = GameDefine.BUNDLE_LOCAL_CACHE_PATH + GetAssetBundlePath(name);
        // Creates any folders in the name before writing. Example: Assets/UI is created for
        // Assets/UI/Main.assetbundle. An existing file of the same name is overwritten.
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllBytes(path, bytes);
    }
}
