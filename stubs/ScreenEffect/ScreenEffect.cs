// Stand-in for the screen transition plug-in (ScreenEffect plays a transition asset and then calls
// its trigger). Nothing is drawn here: Apply notes the asset it played and calls the trigger at once.
using UnityEngine;

public delegate void ScreenEffectTrigger();

public class ScreenEffectAsset : ScriptableObject
{
}

public class ScreenEffect : MonoBehaviour
{
    public ScreenEffectAsset m_Asset;
    string m_Played = string.Empty;

    public void Apply(ScreenEffectTrigger trigger)
    {
        m_Played += " " + (m_Asset != null ? m_Asset.name : "(none)");
        if (trigger != null)
        {
            trigger();
        }
    }

    public override string ToString()
    {
        return "ScreenEffect played" + m_Played;
    }
}
