/*
 * Hub for the options menu. OnEnable and OnBackToMain hide the three sub-forms and show MainForm.
 * Each Open handler swaps MainForm for its sub-form when one is assigned. The volume and music
 * handlers update systemConfig and apply the sound at once, but their values reach PlayerPrefs
 * only in OnDisable. The hide-players, shake and mute checks save to PlayerPrefs right away.
 * OnOpen91 passes this object's name to the platform layer, then opens its user center.
 * onLeavePlatform quits the game.
 */
using UnityEngine;

public class OptionsControler : MonoBehaviour {
	public GameObject MainForm;
	public GameObject AcountForm;
	public GameObject SystemForm;
	
	public GameObject UpdateInfoForm;

	UISlider vol;
	
	void OnEnable()
	{
		SetMainEnable();	
	}
	
	void OnBackToMain()
	{		
		SetMainEnable();
	}
	
	void OnOpenAcount()
	{
		if(AcountForm)
		{
			AcountForm.SetActiveRecursively(true);
			MainForm.SetActiveRecursively(false);
		}	
	}
	
	void OnOpen91()
	{		
		// Sends the platform layer this object's name before the user-center call.
		Singleton<PlatformCall>.Instance.Call("SetMessageObjName", new object[] { (gameObject).name});
		Singleton<PlatformCall>.Instance.Call("U3dUserCenter");
	}
	
	void onLeavePlatform(string msg)
	{
		Client.Instance.QuitGame();	
	}
	
	void OnOpenSystem()
	{
		if(SystemForm)
		{
			SystemForm.SetActiveRecursively(true);
			MainForm.SetActiveRecursively(false);
		}	
	}
	
	void OnOpenUpdateInfo()
	{
		if(UpdateInfoForm)
		{
			UpdateInfoForm.SetActiveRecursively(true);
			MainForm.SetActiveRecursively(false);
		}	
	}
	
	void SetMainEnable()
	{						
		Helper.SetGameObjVisibleIfNot(AcountForm,false);
		Helper.SetGameObjVisibleIfNot(SystemForm,false);
		Helper.SetGameObjVisibleIfNot(UpdateInfoForm,false);
		Helper.SetGameObjVisibleIfNot(MainForm,true);
	}
		
	void OnChangeVolume(float val)
	{
		Client.Instance.systemConfig.Volume = val;
		Client.DoMusicEffect(val);
		Debug.Log(Client.Instance.systemConfig.Volume.ToString());
	}
		
	void OnChangeBackMusic(float val)
	{
		Client.Instance.systemConfig.Backmusic = val;
		BackMusic.Instance.SetSourseVol(val);
	}
	
	void OnSaveVolume(float val)
	{

	}
	
	void OnCheckHidePlayers(bool hide)
	{
		// Only a real change is saved and sent to the server as the city-hidden flag (1 or 0).
		if(Client.Instance.systemConfig.HidePlayers != hide){
			Client.Instance.systemConfig.HidePlayers = hide;
			PlayerPrefs.SetInt("HidePlayers",hide ? 1 : 0);
			PlayerPrefs.Save();	
			CClientSendMessage.SendCityHidden(hide ? 1 : 0);
		}
	}
	
	void OnCheckShake(bool shake)
	{
		Client.Instance.systemConfig.Shake = shake;
		PlayerPrefs.SetInt("Shake",shake ? 1 : 0);
		PlayerPrefs.Save();
		Debug.Log("save shake" + Client.Instance.systemConfig.Shake);
	}
	
	void OnCheckMute(bool Mute)
	{
		Client.Instance.systemConfig.Mute = Mute;
		PlayerPrefs.SetInt("Mute",Mute ? 1 : 0);
		PlayerPrefs.Save();
		BackMusic.Instance.SetLisetnerMute(Mute);
		Debug.Log("save mute" + Client.Instance.systemConfig.Mute);
	}	
	
	void OnDisable()
	{
		// Zero is stored as 0.001 because SystemConfig.Init treats a stored 0 as unset and resets
		// it to 1. Without this, a slider dragged to silence would return at full volume.
		PlayerPrefs.SetFloat("Volume",Client.Instance.systemConfig.Volume == 0? 0.001f:Client.Instance.systemConfig.Volume); 
		PlayerPrefs.SetFloat("BackMusic",Client.Instance.systemConfig.Backmusic == 0? 0.001f: Client.Instance.systemConfig.Backmusic);
		PlayerPrefs.Save();
	}
}
