using UnityEngine;

/// <summary>
/// The tip in the middle of the screen: shows the text of each Client.DoTishiCentre until the next
/// one, or until DisplayEnd hides it.
/// </summary>
public class TishiCentreUIController : MonoBehaviour
{
    public UILabel text;

    void Awake()
    {
        Singleton<Client>.Instance.TishiCentre += SetTextDisplayForEver;
    }

    void OnDestroy()
    {
        Singleton<Client>.Instance.TishiCentre -= SetTextDisplayForEver;
    }

    public void SetTextDisplayForEver(int type, string info, int time)
    {
        gameObject.SetActiveRecursively(true);
        text.text = info ?? string.Empty;
    }

    public void DisplayEnd()
    {
        gameObject.SetActiveRecursively(false);
    }
}
