/*
 * Calls one stored delegate whenever its object receives OnClick, adding the component on demand
 * and ignoring clicks until a delegate is set.
 */
using UnityEngine;

/// <summary>
/// Calls a delegate when its object is tapped (OnClick).
/// </summary>
public class Button : MonoBehaviour
{
    public delegate void OnClickDelegate();

    private OnClickDelegate m_OnClick;

    public static void SetDelegateToButton(GameObject go, OnClickDelegate onClick)
    {
        // An existing Button is reused, so repeated calls keep one component and replace its
        // delegate rather than add another.
        Button button = go.GetComponent<Button>();
        if (button == null)
        {
            button = go.AddComponent<Button>();
        }
        button.m_OnClick = onClick;
    }

    void OnClick()
    {
        if (m_OnClick != null)
        {
            m_OnClick();
        }
    }
}
