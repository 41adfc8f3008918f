/*
 * On click, destroys this object's parent, closing the panel that holds the button.
 */
using UnityEngine;

public class GvGUIClose : MonoBehaviour
{
	public GvGUIClose ()
	{
	}
	
	void OnClick()
	{
		Destroy(transform.parent.gameObject);
	}
}
