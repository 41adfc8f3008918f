using UnityEngine;

/// <summary>
/// The guide hint box: its title, message and icon.
/// </summary>
public class UIGuideHintBox : MonoBehaviour
{
    public UILabel Title;
    public UILabel Message;
    public UISprite Icon;

    public void PutData2UI(string title, string msg, string icon, string linkbtn, int data)
    {
        Title.text = title;
        Message.text = msg;
        Icon.spriteName = icon;
    }
}
