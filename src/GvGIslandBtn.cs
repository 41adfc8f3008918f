/*
 * One island button on the GvG sea map. GvGLandController calls SetData with the island's table
 * row and whether it is the player's own kingdom. SetData fills the name label, the collider size,
 * the texture, the scale and the flag. The island's name comes from the server's kingdom list when
 * that list has the island's id, and from the table otherwise. While the object exists it listens
 * for kingdom-name updates, so the player's own island can be relabelled later. A click either
 * shows a tip or, for the player's own kingdom, sends a page-data request.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using net_protocol;

public class GvGIslandBtn:MonoBehaviour
{
	public  UITexture m_IslandSprite;
	public  UISprite  m_Flag;
	public  UILabel   lbl_name;
	/// <summary>
	/// Table id of this island, set by SetData; UpdateKingDomName and OnClick both depend on it, so
	/// SetData must run first.
	/// </summary>
	private int kingID;
	
	void Awake()
	{
		// Subscribed for the object's whole lifetime; OnDestroy removes the handler so the client
		// singleton holds no reference to a destroyed component.
		Singleton<Client>.Instance.UpdateKingDomName += UpdateKingDomName;
	}

	void OnDestroy()
	{
		Singleton<Client>.Instance.UpdateKingDomName -= UpdateKingDomName;
        // Drops the material reference that SetData created, so the destroyed widget no longer
        // points at it.
        if (m_IslandSprite != null && m_IslandSprite.material != null) 
        {
            m_IslandSprite.material = null;
            m_IslandSprite = null;
        }
	}

	/// <summary>
	/// Every island receives this event, but only the island whose kingID equals the player's
	/// kingdom id relabels itself. The name keeps that island's NameColor from the table.
	/// </summary>
	private void UpdateKingDomName(string name)
	{
        if (Client.GVGMgr.m_MyKingDom != null)
        {
            if (kingID == Client.GVGMgr.m_MyKingDom.id)
            {
                string colorStr = CDataMgr.GvGLand.GetData<string>(kingID, WDB_GvGLand.NameColor);
                lbl_name.text = string.Format("[{0}]{1}[-]", colorStr, name);
            } 
        } 
		
	}
	
	public void SetData(WDBSheetLine line, bool isMyIsland)
	{
		//所有的数据要从表格的列去获取，不要使用代码文件
        kingID = line.GetData<int>(WDB_GvGLand.ID);
        string name = line.GetData<string>(WDB_GvGLand.Name);
        List<PBKingdom> allKingDom = Client.GVGMgr.m_AllKingdom;
        // Without the kingdom list the table's name is kept.
        if (allKingDom == null)
        {
            allKingDom = new List<PBKingdom>();
        }
        // With duplicate ids in the list, the last match wins, because the loop does not break.
        foreach (PBKingdom dom in allKingDom)
        {
            if (dom.id == kingID)
            {
                name = dom.name;
            }
        }

        string nameColor = line.GetData<string>(WDB_GvGLand.NameColor);
		int state = line.GetData<int>(WDB_GvGLand.King);
		string iconName = line.GetData<string>(WDB_GvGLand.Icon);
		// Names use NGUI colour markup "[RRGGBB]text[-]". The own island uses its table colour;
		// every other island is drawn in grey 909090.
		if (isMyIsland)
		{
			lbl_name.text = string.Format("[{0}]{1}[-]",nameColor,name);
		}
		else 
		{
			lbl_name.text = string.Format("[909090]{0}[-]",name);
		}
		
		// IconScale is a string such as "85,75". It sets both the collider size, flattened to z 0,
		// and the texture's local scale, which keeps z 1, so the clickable area matches the drawn
		// size.
		string scale = line.GetData<string>(WDB_GvGLand.IconScale);
		BoxCollider box = gameObject.collider as BoxCollider;
		Vector3 tmp = SplitScale(scale);
		tmp.z = 0;
		box.size = tmp;
		//岛屿
        Shader tmpShader = Shader.Find("Unlit/Transparent Colored");
        // A new material is made on every SetData call so each island owns its own mainTexture.
        Material mat = new Material(tmpShader);
       
		m_IslandSprite.material = mat;
        m_IslandSprite.material.mainTexture = m_IslandSprite.AysnLoadTex("Textures/UITexture/GVG/"+iconName,".png");
		m_IslandSprite.depth = 3;
		m_IslandSprite.transform.localScale = SplitScale(scale);
		// A King value of 1 hides the flag and uses the larger 24 label scale. Any other value
		// shows the table's flag sprite at Flag_X/Flag_Y and uses scale 20.
		if(state == 1)
		{
			//旗子(NGUI随便靠)
			m_Flag.enabled = false;
			lbl_name.transform.localScale = new Vector3(24f, 24f, 0f);
		}else 
		{
			
			m_Flag.enabled = true;
			string flagIconName = line.GetData<string>(WDB_GvGLand.Flag);
			//旗子位置
			float flag_posX    = line.GetData<int>(WDB_GvGLand.Flag_X);
			float flag_posY    = line.GetData<int>(WDB_GvGLand.Flag_Y);
			m_Flag.spriteName = flagIconName;
			m_Flag.transform.localPosition = new Vector3(flag_posX, flag_posY, 0f);
            lbl_name.transform.localScale = new Vector3(20f, 20f, 0f);
		}
	}
	
	//将类似85,75的字符串分解为Vector3(85, 75, 0)
	Vector3 SplitScale(string scaleStr)
	{
		// "85,75" gives (85, 75, 1); any string that does not split into exactly two parts gives
		// Vector3.zero. A part that is not an integer makes int.Parse throw.
		string[] arr = scaleStr.Split(',');
		if(arr.Length == 2)
		{
			return new Vector3(int.Parse(arr[0]), int.Parse(arr[1]), 1f);
		}
		else 
		{
			return Vector3.zero;
		}
	}
	
	void OnClick()
	{
		// The state is read again from the table by kingID, not cached from SetData. A value of 1
		// only shows tip E_CT_3293.
		int state = CDataMgr.GvGLand.GetData<int>(kingID, WDB_GvGLand.King);
		if(state == 1)
		{
			Client.DoTishiCentre(0, CDataMgr.GetText(EClientText.E_CT_3293), 1);
		}
		else
		{
            // For any other state, only a click on the player's own kingdom sends a request;
            // clicks on other islands do nothing.
            if (Client.GVGMgr.m_MyKingDom != null)
            {
                if (kingID == Client.GVGMgr.m_MyKingDom.id)
                {
                    //联系是否访问许可
                    CClientSendMessage.SendGetOpenGvgPageData();
                }
            }
		}
	}
}
