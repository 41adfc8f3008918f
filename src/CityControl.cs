using net_protocol;

/// <summary>
/// The scene control of the city (hall) scene while it exists: the characters of the local role and
/// of the city's other roles (Client.NetCityPlayerList), which come and go with the city's enter and
/// quit notifications.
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
        foreach (PlayerAttr player in Client.NetCityPlayerList)
        {
            AddPlayer(player);
        }
        Singleton<Client>.Instance.CityEnterNotify += OnCityEnterNotify;
        Singleton<Client>.Instance.CityQuit += RemovePlayer;
    }

    void OnDestroy()
    {
        Singleton<Client>.Instance.CityEnterNotify -= OnCityEnterNotify;
        Singleton<Client>.Instance.CityQuit -= RemovePlayer;
        if (mSelf == this)
        {
            mSelf = null;
        }
    }

    //the role that entered is the last of the list
    private void OnCityEnterNotify()
    {
        AddPlayer(Client.NetCityPlayerList[Client.NetCityPlayerList.Count - 1]);
    }
}
