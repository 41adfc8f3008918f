// Stand-in for the platform SDK's logic manager, which answers the platform's properties (such as
// its login scene). There is no SDK here: every property is "not available", its type's default.
public class PlatformLogicManager
{
    private static PlatformLogicManager s_Instance;

    public static PlatformLogicManager SharedManager()
    {
        if (s_Instance == null)
        {
            s_Instance = new PlatformLogicManager();
        }
        return s_Instance;
    }

    public T CallGetProperty<T>(string name)
    {
        UnityEngine.Debug.Log("PlatformLogicManager " + name + " (no SDK)");
        return default(T);
    }
}
