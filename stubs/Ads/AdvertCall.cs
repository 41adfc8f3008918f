// Stand-in for the advertising SDK bridge (install reports). There is no ad SDK here: every call
// answers false, "not handled".
public class AdvertCall
{
    public bool Call(string method, params object[] args)
    {
        UnityEngine.Debug.Log("AdvertCall " + method + " (no SDK)");
        return false;
    }
}
