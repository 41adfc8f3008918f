// Stand-in for the web view plug-in (unity-webview's WebViewObject, with the project's
// CreateWebViewAndJumpToURL). There is no browser here: the view keeps the page it was asked to
// open and whether it is shown, which the host's screen prints.
using System;
using UnityEngine;

public class WebViewObject : MonoBehaviour
{
    private string m_Url;
    private bool m_Visible;

    public static WebViewObject CreateWebViewAndJumpToURL(GameObject go, string url)
    {
        WebViewObject view = go.AddComponent<WebViewObject>();
        view.LoadURL(url);
        view.SetVisibility(true);
        return view;
    }

    public void Init(Action<string> cb)
    {
    }

    public void EvaluateJS(string js)
    {
    }

    public void LoadURL(string url)
    {
        m_Url = url;
    }

    public void SetVisibility(bool v)
    {
        m_Visible = v;
    }

    public override string ToString()
    {
        return "WebViewObject " + m_Url + (m_Visible ? " shown" : " hidden");
    }
}
