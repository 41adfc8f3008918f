using UnityEngine;

/// <summary>
/// Shows or hides the UI node of that name under this object on each Client.DoUINodeShow.
/// </summary>
public class UINodeManager : MonoBehaviour
{
    void Awake()
    {
        Singleton<Client>.Instance.UINodeShow += OnUINodeShow;
    }

    void OnDestroy()
    {
        Singleton<Client>.Instance.UINodeShow -= OnUINodeShow;
    }

    void OnUINodeShow(string node, bool show)
    {
        foreach (Transform t in GetComponentsInChildren<Transform>(true))
        {
            if (t.name == node)
            {
                t.gameObject.SetActiveRecursively(show);
            }
        }
    }
}
