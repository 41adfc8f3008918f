/*
 * Shows one reward slot. A positive type sets the icon sprite named after the type number and the
 * label to "x" plus the count; zero or a negative type hides the whole object.
 */
using UnityEngine;

public class AwardItemControl : MonoBehaviour {

	public UILabel UICount;
		
	public UISprite UIIcon;
	
	public void DisplayItem(int type, int count){
		if(type > 0){
			if(UICount != null){
				UICount.text = "x" + count.ToString();
			}
			if(UIIcon != null){
				UIIcon.spriteName = type.ToString();
			}
			Visible = true;
		}else{
			Visible = false;
		}
	}
	
	public bool Visible{
		get {return this.gameObject.active;}
		set {this.gameObject.SetActiveRecursively(value);}
	}
}
