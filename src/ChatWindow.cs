using UnityEngine;

/// <summary>
/// The chat window: the system and chat lines that Client shows, newest last, each chat line
/// after its channel's name.
/// </summary>
public class ChatWindow : MonoBehaviour
{
    public UILabel text;

    void Awake()
    {
        Singleton<Client>.Instance.ShowText += OnShowText;
    }

    void OnDestroy()
    {
        Singleton<Client>.Instance.ShowText -= OnShowText;
    }

    void OnShowText(int channel, string line)
    {
        if (channel >= 0)
        {
            line = (ChatCellData.ChatType)channel + ": " + line;
        }
        text.text = string.IsNullOrEmpty(text.text) ? line : text.text + "\n" + line;
    }
}
