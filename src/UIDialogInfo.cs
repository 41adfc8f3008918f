using UnityEngine;

/// <summary>
/// One speaker box of the dialogue panel: the speaker's head, name and what is said so far.
/// </summary>
public class UIDialogInfo : MonoBehaviour
{
    public UITexture HeadImg;
    public UILabel NameText;
    public UILabel ContentText;

    public void SetContent(string content)
    {
        ContentText.text = content;
    }

    public void SetName(string name)
    {
        NameText.text = name;
    }

    //the head texture at that resource path
    public void SetHeadImg(string name)
    {
        HeadImg.mainTexture = (Texture)Resources.Load(name, typeof(Texture));
    }

    public bool Visible
    {
        set { gameObject.SetActiveRecursively(value); }
    }
}
