/// <summary>
/// The scene control of the GvG (kingdom) battle hall scene while it exists: the characters of the
/// roles in it, by role id, as in the gang battle hall.
/// </summary>
public class GVGBattleControl : GangBattleControl
{
    private static GVGBattleControl s_Self;

    public static GVGBattleControl GetGvGBattleControl()
    {
        return s_Self;
    }

    void Awake()
    {
        s_Self = this;
    }

    void OnDestroy()
    {
        if (s_Self == this)
        {
            s_Self = null;
        }
    }
}
