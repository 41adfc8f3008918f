// Stand-in for the platform SDK bridge (login, payment and store SDKs). There is no SDK here: every
// call answers false, "not handled", which is what the game's no-SDK branches expect.
public class PlatformCall
{
    public bool Call(string method, params object[] args)
    {
        UnityEngine.Debug.Log("PlatformCall " + method + " (no SDK)");
        return false;
    }

    public bool CallWithArray(string method, object[] args)
    {
        return Call(method, args);
    }
}
