/*
 * Open condition that allows the UI in every case.
 */
using UnityEngine;

public class OpenGvGUICondition_KingUnion:OpenGvGUICondition 
{
	public override bool CanOpenUI ()
	{
		return true;
	}
}
