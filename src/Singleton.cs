/// <summary>
/// One lazily created object per type. Instance and instance are the same object.
/// </summary>
public class Singleton<T> where T : new()
{
    private static T s_Instance;

    public static T Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = new T();
            }
            return s_Instance;
        }
    }

    public static T instance
    {
        get { return Instance; }
    }
}
