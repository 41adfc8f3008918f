/*
 * Builds the GvG sea map when the player has a kingdom. It creates the background texture and one
 * island button per GvGLand table record. Each island is positioned from the table and configured
 * through GvGIslandBtn.SetData. On destroy the background's texture and material references are
 * released.
 */
using UnityEngine;

public class GvGLandController:MonoBehaviour
{
	public GameObject m_IslandPrefab;
	public UITexture m_backGround;
	void OnDestroy()
	{
        // The texture is cleared before the material reference, because it is reached through the
        // material.
        if (m_backGround != null && m_backGround.material != null)
        {
            m_backGround.material.mainTexture = null;
            m_backGround.material = null;
            m_backGround = null;
        }
        if (m_IslandPrefab != null) 
        {
            m_IslandPrefab = null;
        }
	}
	
	private void BackGround()
	{
		// Runs only when there is no material yet, so an existing background is never rebuilt. The
		// texture is scaled to 960x640.
		if (m_backGround != null && m_backGround.material == null)
		{
            Shader tmpShader = Shader.Find("Unlit/Transparent Colored");
			Material tmpMat = new Material(tmpShader);
			m_backGround.material = tmpMat;
			m_backGround.material.mainTexture = m_backGround.AysnLoadTex("Textures/UITexture/GVG/seaMap",".png");
			m_backGround.depth = 1;
			m_backGround.transform.localScale = new Vector3(960f, 640f, 1f);
		}
	}
	
	void Start()
	{
		// With no kingdom, neither the background nor any island is created.
		if(Client.GVGMgr.m_MyKingDom == null)
		{
			return;
		}
		BackGround();
		int length = CDataMgr.GvGLand.GetRecordCount();
		int myID = Client.GVGMgr.m_MyKingDom.id;
		WDBSheetLine data;
		for(int i = 0; i < length; i++)
		{
			// Records are read by position. Null rows are skipped, and each island is named
			// "island_<id>" from its table id.
			data = CDataMgr.GvGLand.GetDataByNumber(i);
			if(data != null)
			{
				int id = data.GetData<int>(WDB_GvGLand.ID);
				float posX = data.GetData<int>(WDB_GvGLand.Pos_X);
				float posY = data.GetData<int>(WDB_GvGLand.Pos_Y);
				GameObject island = NGUITools.AddChild(gameObject, m_IslandPrefab);
				island.name = "island_"+id;
				island.transform.localPosition = new Vector3(posX, posY, 0f);
				GvGIslandBtn ctl = island.GetComponent<GvGIslandBtn>();	
				// Only the island whose id equals the player's kingdom id is flagged as the
				// player's own.
				ctl.SetData(data, id == myID);
			}
		}
	}	
}
