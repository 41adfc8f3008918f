/*
 * A one-shot exit button: its first click disables it and asks the current SceneControl to exit
 * the scene.
 */
using UnityEngine;

//退出场景按钮
public class UIExitButton : MonoBehaviour {
	
	private void OnClick() {
		if(enabled) {
			enabled = false;
			if(SceneControl.mSelf != null) {
				SceneControl.mSelf.OnExitScene();
			}
		}
	}
}
