/*
 * Init must run before the properties hold saved values. A stored volume or music value of 0
 * counts as unset and becomes 1. Mute and shake are true for any nonzero stored int; hide-players
 * only for 1. The setters do not persist anything; callers write PlayerPrefs themselves. Init also
 * pushes the mute state to BackMusic.
 */
using UnityEngine;

/// <summary>
/// Holds sound, mute, shake and hide-player settings, loaded from PlayerPrefs by Init.
/// </summary>
public class SystemConfig
{
	
	private bool mHidePlayers;
	
	private float mVolume = 1.0f;
	
	private float mBackMusic = 1.0f;
	
	private bool mMute = true;
	
	private bool mShake = true;
	
	public void Init()
	{
		mVolume = PlayerPrefs.GetFloat("Volume");
		if(mVolume == 0){
			PlayerPrefs.SetFloat("Volume", 1);
			mVolume = 1.0f;
		}
		mBackMusic = PlayerPrefs.GetFloat("BackMusic");
		if(mBackMusic == 0){
			PlayerPrefs.SetFloat("BackMusic", 1);
			mBackMusic = 1.0f;
		}
		mMute = PlayerPrefs.GetInt("Mute") == 0?false:true;
		mShake = PlayerPrefs.GetInt("Shake") == 0? false : true;
		mHidePlayers = PlayerPrefs.GetInt("HidePlayers") == 1;
		Debug.Log("load config data");
		BackMusic.Instance.SetLisetnerMute(mMute);
	}
	
	public float Volume{
		set{mVolume = value;}
		get{return mVolume;}
	}
	
	public float Backmusic{
		set{mBackMusic = value;}
		get{return mBackMusic;}
	}
	
	public bool HidePlayers{
		set{mHidePlayers = value;}
		get{return mHidePlayers;}
	}
	
	public bool Mute{
		set{mMute = value;}
		get{return mMute;}
	}
	
	public bool Shake{
		set{mShake = value;}
		get{return mShake;}
	}
}
