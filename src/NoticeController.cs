/*
 * Shows the login screen maintenance notice. ServersNoticeChecker passes entries to
 * SetNoticeUIState. Status 1 shows the entry's info and returns false. Any other status returns
 * true, and if the panel is visible it swaps in the standard text E_CT_10801. Entry id 0 is the
 * global notice: while it shows, the close button is hidden. OnClose hides the panel and chooses
 * the remembered server again when the checker reports it available.
 */
using UnityEngine;


public class NoticeController : MonoBehaviour {
	public UILabel notice;
	public GameObject closeButton;
	
	public LoginUIController loginUIController;
	public ServersNoticeChecker serverNoticeChecker;
	
	private ServerNode mLastServerNode;
	
	public ServerNode ServerNode{
		get {return mLastServerNode;}
		set {mLastServerNode = value;}
	}
	
	//return true 表示没有维护或公告，公告应该隐藏
	public bool SetNoticeUIState(ServersNoticeChecker.ServerItem serverItem)
	{
		if(serverItem.serverID == 0)
		{
			if(serverItem.status == 1)
			{
				notice.text = serverItem.info;
				this.gameObject.SetActiveRecursively(true);
				closeButton.SetActiveRecursively(false);
				return false;
			}else
			{
				
				//如果公告显示中就恢复公告
				if(gameObject.active)
				{
					notice.text = CDataMgr.GetText(EClientText.E_CT_10801);
					closeButton.SetActiveRecursively(true);
				}
			}
		}
		else
		{
			if (serverItem.status == 1)
			{
				notice.text = serverItem.info;
				this.gameObject.SetActiveRecursively(true);
				return false;
			}else
			{
				if(gameObject.active)
					notice.text = CDataMgr.GetText(EClientText.E_CT_10801);
			}
			
		}
		
		return true;
	}
		
	public void OnClose(){
		this.gameObject.SetActiveRecursively(false);
		// mLastServerNode must already be set through ServerNode (via SetLastServerNode), or this
		// dereferences null.
		if(serverNoticeChecker.IsGameServerAvailable(mLastServerNode.server_ID))
		{
			Debug.Log("refresh server");
			loginUIController.OnChooseServer(mLastServerNode);
		}
	}
}
