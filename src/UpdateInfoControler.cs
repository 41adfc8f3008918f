/*
 * Shows Client.Instance.updateInfo once, at Start. OnCloseInfo hides the panel; OnDestroySelf
 * destroys it immediately.
 */
using UnityEngine;

public class UpdateInfoControler : MonoBehaviour {
	public UILabel info;

	// Use this for initialization
	void Start () {
		info.text = Client.Instance.updateInfo;
	}
	
	void OnCloseInfo(){
		gameObject.SetActiveRecursively(false);
	}
	
	void OnDestroySelf()
	{
		DestroyImmediate(gameObject);
	}
}
