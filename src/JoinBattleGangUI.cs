/*
 * Closes its panel by deactivating its object and all of its children.
 */
using UnityEngine;

public class JoinBattleGangUI : MonoBehaviour 
{
	private void OnClose() 
	{
		gameObject.SetActiveRecursively(false);
	}
	
}
