/*
 * On each enable, resets the three tab radio buttons and shows the give-up tab only to a player
 * that GVGMgr reports as master leader for the client role.
 */
using UnityEngine;

public class GvGGangManageController : MonoBehaviour
{
	public UIRadioButton RadioApply;
	public UIRadioButton RadioGroup;
	public UIRadioButton RadioGiveup;
	
	public GameObject ApplyUI;
	public GameObject GroupUI;
	public GameObject GiveUpUI;
	

	private void OnEnable()
	{
		// DontRequireReceiver lets a button without an OnReset handler pass without an error.
		RadioApply.SendMessage("OnReset", SendMessageOptions.DontRequireReceiver);
		RadioGroup.SendMessage("OnReset", SendMessageOptions.DontRequireReceiver);
		RadioGiveup.SendMessage("OnReset", SendMessageOptions.DontRequireReceiver);
		
		if(Client.GVGMgr.IsMasterLeader(Client.ClientRole.role_id))
		{
			RadioGiveup.gameObject.SetActiveRecursively(true);
		}
		else
		{
			RadioGiveup.gameObject.SetActiveRecursively(false);
		}
	}
}
