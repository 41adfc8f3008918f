/*
 * Builds a guide hint popup from the GuideHintBox prefab under a given parent. It places the popup
 * at a fixed height and the chosen depth, fills it with the given text, icon, link name and data,
 * then fades it in. Any object already tagged GuideHintBox is destroyed first, so repeated calls
 * do not stack boxes. The shorter Show overloads all end in the eight-argument one, passing data 0
 * and DefaultUIDepth where those are not given.
 */
using UnityEngine;

public class GuideHintBox
{
    public static readonly int DefaultUIDepth = -10;
    public void Show(string message, string title, string iconname, string linkbtnname, int data, GameObject parentGO, GameObject cbgo)
    {
        this.Show(message, title, iconname, linkbtnname, data, parentGO, null, DefaultUIDepth);
    }
    public void Show(string message, string title, string iconname, string linkbtnname, GameObject parentGO)
    {
        this.Show(message, title, iconname, linkbtnname, 0, parentGO, null, DefaultUIDepth);
    }
    public void Show(string message, string title, string iconname, string linkbtnname, GameObject parentGO, GameObject cbgo)
    {
        this.Show(message, title, iconname, linkbtnname, 0, parentGO, cbgo, DefaultUIDepth);
    }
    public void Show(string message, string title, string iconname, string linkbtnname, int data, GameObject parentGO, GameObject cbgo, int MBUIDepth)
    {
        // The old box is removed before the new one is created, so that only the previous box is
        // found by tag.
        UniqueBox();
        GameObject tipBoxPrefab = (GameObject)Resources.Load("Prefab/UI/GuideHintBox", typeof(GameObject));
        GameObject tipGO = NGUITools.AddChild(parentGO, tipBoxPrefab);

        //设置message box出现的高度。
        Vector3 v = tipGO.transform.localPosition;
        // Depth comes from the caller; the short overloads pass DefaultUIDepth, which is -10.
        v.z = MBUIDepth;
        v.y = -167; //右下角默认在hero的上面
        tipGO.transform.localPosition = v;

        UIGuideHintBox Tip = tipGO.GetComponent<UIGuideHintBox>();
        Tip.PutData2UI(title, message, iconname, linkbtnname, data);
        UIFade fade = tipGO.GetComponent<UIFade>();
        fade.ShowUI();
    }

    void UniqueBox()
    {
        GameObject box = GameObject.FindWithTag("GuideHintBox");
        if (box != null)
            UnityEngine.Object.Destroy(box);
    }
}
