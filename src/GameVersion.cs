/// <summary>
/// A resource version "Main.Sub.Tiny". A missing or bad part reads as 0.
/// </summary>
public class GameVersion
{
    public int Main;
    public int Sub;
    public int Tiny;

    public static GameVersion AnalyseVersion(string text)
    {
        GameVersion v = new GameVersion();
        string[] parts = (text ?? string.Empty).Trim().Split('.');
        int.TryParse(parts[0], out v.Main);
        if (parts.Length > 1)
        {
            int.TryParse(parts[1], out v.Sub);
        }
        if (parts.Length > 2)
        {
            int.TryParse(parts[2], out v.Tiny);
        }
        return v;
    }

    private static int Compare(GameVersion a, GameVersion b)
    {
        if (a.Main != b.Main)
        {
            return a.Main.CompareTo(b.Main);
        }
        if (a.Sub != b.Sub)
        {
            return a.Sub.CompareTo(b.Sub);
        }
        return a.Tiny.CompareTo(b.Tiny);
    }

    public static bool operator >(GameVersion a, GameVersion b)
    {
        return Compare(a, b) > 0;
    }

    public static bool operator <(GameVersion a, GameVersion b)
    {
        return Compare(a, b) < 0;
    }

    public static bool operator ==(GameVersion a, GameVersion b)
    {
        if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
        {
            return ReferenceEquals(a, b);
        }
        return Compare(a, b) == 0;
    }

    public static bool operator !=(GameVersion a, GameVersion b)
    {
        return !(a == b);
    }

    public override bool Equals(object obj)
    {
        return obj is GameVersion && this == (GameVersion)obj;
    }

    public override int GetHashCode()
    {
        return (Main * 1000 + Sub) * 1000 + Tiny;
    }

    public override string ToString()
    {
        return Main + "." + Sub + "." + Tiny;
    }
}
