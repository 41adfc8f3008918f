using System.Collections.Generic;
using net_protocol;

/// <summary>
/// The scene control of the city (hall) scene while it exists: the characters of the local role and
/// of the city's other roles (Client.NetCityPlayerList), which come and go with the city's enter and
/// quit notifications, unless the server hides them (Client.HideNetPlayer).
/// </summary>
public class CityControl : HallControl
{
    public static CityControl mSelf;

    public static CityControl GetCitySceneControl()
    {
        return mSelf;
    }

    void Awake()
    {
        mSelf = this;
    }

    void Start()
    {
        AddLocalPlayer();
        OnCityHideNetPlayer(Client.HideNetPlayer);
        Singleton<Client>.Instance.CityEnterNotify += OnCityEnterNotify;
        Singleton<Client>.Instance.CityQuit += RemovePlayer;
        Singleton<Client>.Instance.CityHideNetPlayer += OnCityHideNetPlayer;
    }

    void OnDestroy()
    {
        Singleton<Client>.Instance.CityEnterNotify -= OnCityEnterNotify;
        Singleton<Client>.Instance.CityQuit -= RemovePlayer;
        Singleton<Client>.Instance.CityHideNetPlayer -= OnCityHideNetPlayer;
        if (mSelf == this)
        {
            mSelf = null;
        }
    }

    //the role that entered is the last of the list
    private void OnCityEnterNotify()
    {
        if (Client.HideNetPlayer == 0)
        {
            AddPlayer(Client.NetCityPlayerList[Client.NetCityPlayerList.Count - 1]);
        }
    }

    //1 hides the other roles; 0 shows those of Client.NetCityPlayerList
    private void OnCityHideNetPlayer(int value)
    {
        foreach (long roleId in new List<long>(Players.Keys))
        {
            if ((roleId != Client.ClientRole.role_id) && ((value == 1) || !Client.NetCityPlayerList.Exists(p => p.role_id == roleId)))
            {
                RemovePlayer(roleId);
            }
        }
        if (value == 0)
        {
            foreach (PlayerAttr player in Client.NetCityPlayerList)
            {
                AddPlayer(player);
            }
        }
    }
}
