/*
 * Shows an error for a failed server-list download or a failed update, and retries the matching
 * step. SetUIOpenData keeps which error it was, using the two static keys, and sets Tip. Reconnect
 * then sends StartDownLoadServerList to DownloadList or StartDownloadUpdate to DownloadUpdate. Any
 * other value sets no text and makes Reconnect do nothing.
 */
using UnityEngine;

public class NetErrorController : MonoBehaviour {

	public static string downloadlisterror = "downloadlisterror";
    public static string updateerror = "updateerror";

    public GameObject DownloadList;
    
    public GameObject DownloadUpdate;
    public UILabel Tip;

    private string mCurrError = "";

    // Use this for initialization
    void Start()
    {
    }
        
    // Update is called once per frame
    void Update()
    {
    }

    private string errorstring;

    void SetUIOpenData(object parms)
    {
        // A non-string parameter becomes null and matches neither key.
        string str = parms as string;
       
        mCurrError = str;
        if (str == downloadlisterror)
        {
            this.Tip.text = CDataMgr.GetText(EClientText.E_CT_34);
			// Only the list error also ends the tips centre.
			Client.DoTipsCentreEnd();
        }
        else if (str == updateerror)
        {
            this.Tip.text = CDataMgr.GetText(EClientText.E_CT_35);
        }

        
    }

    void Reconnect()
    {
        if (mCurrError == downloadlisterror)
        {
            DownloadList.SendMessage("StartDownLoadServerList");
        }
        else if (mCurrError == updateerror)
        {
            DownloadUpdate.SendMessage("StartDownloadUpdate");
        }
    }
}
