/*
 * Tests the start-up rules without a running client: version parsing and order, the cache's
 * version list and bundle paths, the server list parser and package URL mapping. Two tests set
 * static paths that the code under test reads.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using Xunit;

// The rules the start-up rests on: versions, the cache's version list, the server list and URLs.
public class RuleTests
{
    [Fact]
    public void VersionsCompareByMainThenSubThenTiny()
    {
        // Parts compare as numbers, middle part before last: 1.2.0 beats 1.1.9, and 1.0.10 beats
        // 1.0.9.
        Assert.True(GameVersion.AnalyseVersion("1.2.0") > GameVersion.AnalyseVersion("1.1.9"));
        Assert.True(GameVersion.AnalyseVersion("1.0.10") > GameVersion.AnalyseVersion("1.0.9"));
        Assert.False(GameVersion.AnalyseVersion("1.0.1") > GameVersion.AnalyseVersion("1.0.1"));
        Assert.True(GameVersion.AnalyseVersion("1.0.1") == GameVersion.AnalyseVersion(" 1.0.1\n"));
        Assert.Equal("0.0.0", GameVersion.AnalyseVersion("").ToString());
    }

    [Fact]
    public void VersionListOfTheCacheKeepsOnlyWellFormedLines()
    {
        string dir = Path.Combine(Path.GetTempPath(), "game-rule-" + System.Guid.NewGuid().ToString("N")) + "/";
        Directory.CreateDirectory(dir);
        // Lines a and b have three $-fields ending in a number; c has only two fields and d ends
        // in x, so only two entries remain.
        File.WriteAllText(dir + "version.txt", "a.prefab$m1$1\nb.prefab$m2$2\nc.prefab$m3\nd.prefab$m4$x\n");
        GameDefine.BUNDLE_LOCAL_CACHE_PATH = dir;
        Dictionary<string, BundleFileInfo> map = new BundleLocalIOManager().ReadVersionText("version.txt");
        Assert.Equal(2, map.Count);
        // A last field of 1 means the file came from the cache, and 2 means it was newly
        // downloaded.
        Assert.Equal(FileFrom.cache, map["a.prefab"].FileFrom);
        Assert.Equal(FileFrom.downnew, map["b.prefab"].FileFrom);
        Assert.Equal("Assets/Resources/UI/X.assetbundle", new BundleLocalIOManager().GetAssetBundlePath("Assets/Resources/UI/X.prefab"));
        Assert.Equal("data.pkg", new BundleLocalIOManager().GetAssetBundlePath("data.pkg"));
        Directory.Delete(dir, true);
    }

    [Fact]
    public void ServerListNeedsAVersionAndWellFormedServers()
    {
        ServerlistAnalyse list = new ServerlistAnalyse();
        // The byte order mark is skipped, and a server line reads id$name$address$is_new.
        Assert.True(list.Analyse(Encoding.UTF8.GetBytes("\uFEFFgameversion=1.0.2\nupdatepath=file://u/\nserver=7$Gale$127.0.0.1:9$2\n")));
        ServerNode node = (ServerNode)list.serverList[0];
        Assert.Equal(7, node.server_ID);
        Assert.Equal("127.0.0.1:9", node.serverIp);
        Assert.Equal(2, node.is_new);
        Assert.Equal("file://u/", list.updatepath);
        // A server line with two fields fails the whole parse, and so does a list without a
        // gameversion line.
        Assert.False(new ServerlistAnalyse().Analyse(Encoding.UTF8.GetBytes("gameversion=1.0.2\nserver=7$Gale\n")));
        Assert.False(new ServerlistAnalyse().Analyse(Encoding.UTF8.GetBytes("server=7$Gale$127.0.0.1:9$0\n")));
    }

    [Fact]
    public void PackageUrlsMapToTheAssetsFolder()
    {
        Application.dataPath = "/app";
        // A jar URL maps the part after !/ onto dataPath; file URLs are percent-decoded and lose
        // their query; an http URL has no local path.
        Assert.Equal("/app/assets/gameDefine.txt", WWW.LocalPath("jar:file:///app!/assets/gameDefine.txt"));
        Assert.Equal("/c/a b.txt", WWW.LocalPath("file:///c/a%20b.txt?id=5"));
        Assert.Equal("/app/assets/download/x", WWW.LocalPath("file://assets/download/x"));
        Assert.Null(WWW.LocalPath("http://127.0.0.1/x"));
    }
}
