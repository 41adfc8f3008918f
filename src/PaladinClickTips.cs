using UnityEngine;

public class PaladinClickTips : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnClick()
    {
        // Shows text 3102 in the centre tip when this object is clicked.
        Client.DoTishiCentre(0, CDataMgr.GetText(3102), 1);
    }
}
