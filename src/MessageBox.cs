/*
 * Builds a prompt as NGUI children under a parent, or under a new root object when the parent is
 * null: a Text label plus one or two named buttons. Each button's handler destroys the box and
 * then runs the caller's delegate. The short overloads take their button labels from the "OK" and
 * "Cancel" keys of InnerLocalization. Each Show or ShowSingleBtn call first runs Create, which
 * sets m_Box, and then AddButton attaches the buttons to it.
 */
using UnityEngine;

/// <summary>
/// A prompt with one or two buttons, made under the given parent as "MessageBox" with the children
/// Text, OK and Cancel. A button closes the box, then calls its delegate.
/// </summary>
public class MessageBox
{
    public delegate void OnButtonClick();

    private GameObject m_Box;

    public void Show(string text, GameObject parent, OnButtonClick onOk, OnButtonClick onCancel)
    {
        Show(text, parent, onOk, onCancel, Singleton<InnerLocalization>.Instance.GetLocalizationText("OK"), Singleton<InnerLocalization>.Instance.GetLocalizationText("Cancel"));
    }

    public void Show(string text, GameObject parent, OnButtonClick onOk, OnButtonClick onCancel, string okLabel, string cancelLabel)
    {
        Create(text, parent);
        AddButton("OK", okLabel, onOk);
        AddButton("Cancel", cancelLabel, onCancel);
    }

    public void ShowSingleBtn(string text, GameObject parent)
    {
        ShowSingleBtn(text, parent, null, Singleton<InnerLocalization>.Instance.GetLocalizationText("OK"));
    }

    public void ShowSingleBtn(string text, GameObject parent, OnButtonClick onOk, string label)
    {
        Create(text, parent);
        AddButton("OK", label, onOk);
    }

    private void Create(string text, GameObject parent)
    {
        m_Box = parent != null ? NGUITools.AddChild(parent) : new GameObject();
        m_Box.name = "MessageBox";
        GameObject label = NGUITools.AddChild(m_Box);
        label.name = "Text";
        label.AddComponent<UILabel>().text = text;
    }

    private void AddButton(string name, string label, OnButtonClick onClick)
    {
        GameObject button = NGUITools.AddChild(m_Box);
        button.name = name;
        button.AddComponent<UILabel>().text = label;
        Button.SetDelegateToButton(button, delegate()
        {
            // Destroy is called before onClick runs. A delegate that opens another box on this
            // MessageBox only reassigns m_Box after the old box is already marked for removal. A
            // null delegate just closes the box.
            Object.Destroy(m_Box);
            if (onClick != null)
            {
                onClick();
            }
        });
    }
}
