using System;
using UnityEngine;

/// <summary>
/// A GvG page button: the page opens when its condition (the OpenGvGUICondition class named in
/// m_Condition) lets it.
/// </summary>
public class OpenGvGUI : MonoBehaviour
{
    public GameObject m_UI;
    public string m_Condition;

    void OnClick()
    {
        OpenGvGUICondition condition = (OpenGvGUICondition)Activator.CreateInstance(Type.GetType(m_Condition));
        if (condition.CanOpenUI())
        {
            m_UI.SetActive(true);
        }
    }
}
