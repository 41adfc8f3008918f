using System.Collections.Generic;
using net_protocol;

/// <summary>
/// The timed activities: the running list from the server, the monster attack and PvP fight
/// flags, and the players' activity states by role id. Activity messages are ignored below
/// OpenLevel.
/// </summary>
public class ActivityManager
{
    public int OpenLevel;

    public AttackCity AttackCity = new AttackCity();

    public bool PvpZSZZBeDoing;

    public List<PBActivity> RunActivityList = new List<PBActivity>();

    public Dictionary<long, PlayerAttr> PlayerStates = new Dictionary<long, PlayerAttr>();

    public void Init()
    {
        AttackCity = new AttackCity();
        PvpZSZZBeDoing = false;
        RunActivityList.Clear();
        PlayerStates.Clear();
    }

    public void SetActivityList(S2CActivity activities)
    {
        RunActivityList = activities.activity;
    }

    public void RemoveRunActivity(PBActivity activity)
    {
        RunActivityList.RemoveAll(a => a.activity_id == activity.activity_id);
    }

    public void SetState(PlayerAttr attr)
    {
        PlayerStates[attr.role_id] = attr;
    }
}
