using UnityEngine;

/// <summary>
/// A short text shown over a widget for a moment.
/// </summary>
public class TextTip : MonoBehaviour
{
    public UILabel m_label;

    public static void Add(string prefab, GameObject parent, string text, Color color, Vector3 offset)
    {
        GameObject go = NGUITools.AddChild(parent, (GameObject)Resources.Load(prefab));
        go.transform.localPosition = offset;
        TextTip tip = go.GetComponent<TextTip>();
        tip.m_label.text = text;
        tip.m_label.color = color;
        Destroy(go, 1f);
    }
}
