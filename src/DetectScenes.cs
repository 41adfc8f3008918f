/*
 * Draws a 300x350 debug box at (50,50) with scene state. It shows only the ping count when the
 * next scene is "GameHall". Otherwise it lists the PVE flag, attack order, monster counts, room
 * index, and each crossing's session id and visibility.
 */
using UnityEngine;

public class DetectScenes : MonoBehaviour {

	/// <summary>
	/// Counts enemy models whose Visible is true, so it returns zero when there are none.
	/// </summary>
	private int GetActiveMomster()
	{
		int count = 0;
		foreach (ModelGameObject momster in SceneControl.mSelf.EnemyGamObjs.Values) {
			if(momster.Visible)
				count++;
		}
		return count;
	}

	void OnGUI()
	{
		GUILayout.BeginArea(new Rect(50f,50f,300f,350f),GUI.skin.box);
		if(Client.NextScene == "GameHall")
			GUILayout.Label("Ping Server Time : "+Singleton<Client>.Instance.mPingTimgCount);
		else
		{
			GUILayout.Label("Client.CurrentScene.IsPveMoreServer = " + Client.CurrentScene.IsPveMoreServer );
			GUILayout.Label("CurOrder = " + SceneControl.mSelf.CurrAttackOrder);
			GUILayout.Label("Monsters ActiveNum  = " + GetActiveMomster());
			GUILayout.Label("m_iCurrMonster  = " + SceneControl.mSelf.GetBeforeMonsterCount(SceneControl.mSelf.CurrAttackOrder));
			GUILayout.Label("m_iMonsterTotalNum  = " + SceneControl.mSelf.MonsterTotalNum);
			GUILayout.Label("Client.Instance.PveRoomIndex  = " + Singleton<Client>.Instance.PveRoomIndex);

			for(int i=0; i< SceneControl.mSelf.CrosseList.Count; i++)
			{
				GUILayout.Label("CrossID  = " + SceneControl.mSelf.CrosseList[i].SessionId + " visible = " + SceneControl.mSelf.CrosseList[i].Visible);
			}
		}
		GUILayout.EndArea ();
	}
}
