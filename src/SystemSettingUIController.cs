/*
 * Each time the panel is enabled, copies the current systemConfig values into the two sliders and
 * the three UICheckBox_Ex toggles. Nothing is written back here.
 */
using UnityEngine;

public class SystemSettingUIController : MonoBehaviour {

	public UISlider VolumeUI;
	
	public UISlider BackMusicUI;
	public GameObject CheckMute;
	public GameObject CheckHidePlayers;
	public GameObject CheckShake;
	
	
	void OnEnable()
	{
		VolumeUI.sliderValue = Client.Instance.systemConfig.Volume;
		BackMusicUI.sliderValue = Client.Instance.systemConfig.Backmusic;
		CheckMute.GetComponent<UICheckBox_Ex>().isChecked = Client.Instance.systemConfig.Mute;
		CheckShake.GetComponent<UICheckBox_Ex>().isChecked = Client.Instance.systemConfig.Shake;
		
		CheckHidePlayers.GetComponent<UICheckBox_Ex>().isChecked = Client.Instance.systemConfig.HidePlayers;
	}
}
