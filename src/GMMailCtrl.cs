/*
 * Shows GM mails from Client.GmMailMsgQueue one at a time. Closing shows the next queued mail, or
 * destroys the window once the queue is empty.
 */
using UnityEngine;
using System;

public class GMMailCtrl : MonoBehaviour {
	
	public UILabel mailContent;
	
	void OnEnable()
	{
		if (Client.GmMailMsgQueue.Count > 0) 
		{
			mailContent.text = Client.GmMailMsgQueue.Dequeue();
		}
	}
	void OnDestroySelf()
	{
		if (Client.GmMailMsgQueue.Count == 0) 
		{
			UnityEngine.Object.Destroy(gameObject);
		}else
		{
			mailContent.text = Client.GmMailMsgQueue.Dequeue();
		}
	}
}
