/*
 * Polls a server-state XML while enabled. Once the waited time passes the interval, Update
 * restarts DownloadFile, and a successful download is parsed. The root's attributes give the
 * interval and the global entry (id 0); each child element gives one server. The parsed list
 * replaces mServerList, which IsGameServerAvailable reads. Next, the NoticeController gets the
 * global entry and, if that shows nothing, the focused server's entry. OpenServerStateChecker must
 * supply the URI first; SetFocusedServerID polls right away.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Xml;
using System;

public class ServersNoticeChecker : MonoBehaviour {
	
	
	public NoticeController noticeController;
	public class ServerItem
	{
		public int serverID;
		public int status;
		public string info;
	}
	
	private bool mIsEnabled = false;
	
	/// <summary>
	/// Defaults to 180 seconds until the XML's checkInterval attribute replaces it.
	/// </summary>
	private float mCheckInterval = 3 * 60;
	
	private float mWaitedTime;
	
	private string mServerStateFileUri = string.Empty;
	
	private int mFocusedServerID = 0;
		
	private List<ServerItem> mServerList = new List<ServerItem>();
	
	// Update is called once per frame
	void Update () {
		if (mIsEnabled) {
			if(mWaitedTime < mCheckInterval)
			{
				mWaitedTime += Time.deltaTime;
			}else
			{
				mWaitedTime = 0.0f;
				RequestServerState();
			}
		}
	}
	
	System.Collections.IEnumerator DownloadFile(string url)
	{
		WWW www = new WWW (url);
	    yield return www;
	    if (www.error == null) 
		{
	        OnReceiveServerStates(www.text);
			
	    }
	}
	
	void RequestServerState()
	{
		// Stopping by name first means an older download still running won't also deliver its
		// result.
		StopCoroutine("DownloadFile");
		StartCoroutine("DownloadFile", mServerStateFileUri);
	}
	
	void OnReceiveServerStates(string serverStates)
	{
		try
		{
			List<ServerItem> serverList = new List<ServerItem>();
			XmlDocument xml = new XmlDocument();
			// A null resolver stops the parser from fetching external DTDs or entities.
			xml.XmlResolver = null;
			xml.LoadXml(serverStates.Trim());
			XmlElement root = xml.DocumentElement;
			string temp = root.Attributes["checkInterval"].Value;
			// A failed parse writes 0, which the check below turns back into 180.
			Single.TryParse(temp,out mCheckInterval);
			if(mCheckInterval <= 0.0f){
				mCheckInterval = 3 * 60;
			}
			ServerItem tempItem = new ServerItem();
			tempItem.serverID = 0;
			// A missing attribute throws; the catch logs it, and the previous mServerList stays.
			Int32.TryParse(root.Attributes["status"].Value,out tempItem.status);
			tempItem.info = root.Attributes["info"].Value;
			serverList.Add(tempItem);
			
			//解析xml文件
			foreach(XmlNode node in root)
			{
				ServerItem item = new ServerItem();
				Int32.TryParse(node.Attributes["serverID"].Value,out item.serverID);
				Int32.TryParse(node.Attributes["status"].Value,out item.status);
				item.info = node.Attributes["info"].Value;
				serverList.Add(item);
			}
			
			mServerList = serverList;
			//设置NoticeUI
			foreach(ServerItem item in serverList)
			{
				// The global entry comes first. If it shows a notice, the server entries are
				// skipped.
				if(item.serverID == 0)
				{
					bool isShow = noticeController.SetNoticeUIState(item);
					if(isShow == false){
						return;
					}
				}
				
				// While the focused id is still 0, the global entry matches here too and is
				// applied a second time.
				if(item.serverID == mFocusedServerID){
					noticeController.SetNoticeUIState(item);
					break;
				}
			}
		}catch(Exception e)
		{
			Debug.Log(e.Message);
		}
	}
	
	public void OpenServerStateChecker(string serverStateFileUri)
	{
		mServerStateFileUri = serverStateFileUri;
		mIsEnabled = true;
	}
	
	public void CloseServerStateChecker()
	{
		mIsEnabled = false;
		StopCoroutine("DownloadFile");
	}
	
	public void SetFocusedServerID(int serverID)
	{
		mFocusedServerID = serverID;
		RequestServerState();
	}
	
	public void SetLastServerNode(ServerNode serverNode)
	{
		noticeController.ServerNode = serverNode;
	}
	
	public bool IsGameServerAvailable(int serverID)
	{
		foreach(ServerItem item in mServerList)
		{
			if(item.serverID == serverID)
			{
				// Status 0 means available. An id not in the list counts as unavailable.
				if(item.status == 0)
					return true;
				else
					return false;
			}
		}
		return false;
	}
}
