/*
 * On click, loads levelName into the given client state, either sync or async. If both an effect
 * and an asset are set, the load waits for the screen effect to trigger it.
 */
using UnityEngine;

public class OpenLevel : MonoBehaviour {
	public bool async;
	public string levelName;
	public EClientState state=EClientState.E_CS_Login;
	public ScreenEffect m_ScreenEffect;
	public ScreenEffectAsset m_ScreenEffectAsset;

	private void OnClick () 
	{
		if (m_ScreenEffect!=null && m_ScreenEffectAsset!=null) 
		{
			m_ScreenEffect.m_Asset=m_ScreenEffectAsset;
			m_ScreenEffect.Apply(new ScreenEffectTrigger(LoadLevel));
		}
		else
		{
			LoadLevel();
		}
	}

	private void LoadLevel ()
	{
		// An empty levelName makes the click do nothing.
		if (!string.IsNullOrEmpty(levelName))
		{
			if (async) 
			{
				Singleton<Client>.Instance.AsyncLoadLevel(levelName, state);
			} 
			else 
			{
				Singleton<Client>.Instance.LoadLevel(levelName, state);
			}

			// Asks Unity to free unused assets right after the load request.
			Resources.UnloadUnusedAssets();
		}
	}	
}
