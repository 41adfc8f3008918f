// Stand-in for the platform SDK's message controller, which hands SDK callbacks to named game
// objects. There is no SDK here: no controller exists, and the names are only kept.
using System.Collections.Generic;

public class PlatformSdkMessageController
{
    private static PlatformSdkMessageController s_Instance;
    private readonly List<string> m_Names = new List<string>();

    public static bool IsControllerExist()
    {
        return false;
    }

    public static PlatformSdkMessageController SharedInstance()
    {
        if (s_Instance == null)
        {
            s_Instance = new PlatformSdkMessageController();
        }
        return s_Instance;
    }

    public void AddMethodGameObjectName(string name)
    {
        m_Names.Add(name);
    }

    public void RemoveMethodGameObjectName(string name)
    {
        m_Names.Remove(name);
    }
}
