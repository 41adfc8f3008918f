/*
 * One selectable union row. Clicking it stores the row's union ID on the parent list and raises
 * the shared choose event. Every enabled row listens for that event, so only the row whose ID
 * matches shows its marker. The marker is hidden on enable and whenever new data is set.
 */
using UnityEngine;

public class ChooseFighterCellController : MonoBehaviour
{
	public UILabel m_unionName;
	public UISprite m_chooseSp;
	
	private int m_unionID;
	
	private ChooseFighterController m_parent;
	
	private void OnEnable()
	{
		Singleton<Client>.Instance.ChooseUnionFighter += new Client.OnChooseUnionFighter(DisplayChooseUnion);
		m_chooseSp.enabled = false;
	}
	
	private void OnDisable()
	{
		Singleton<Client>.Instance.ChooseUnionFighter -= new Client.OnChooseUnionFighter(DisplayChooseUnion);
	}
	
	public void SetData(int unionID, string unionName, ChooseFighterController cf)
	{
		m_unionID = unionID;
		m_unionName.text = unionName;
		m_parent = cf;
		m_chooseSp.enabled = false;
	}
	
	private void DisplayChooseUnion(int unionID)
	{
		if (unionID == m_unionID)
		{
			m_chooseSp.enabled = true;
		}
		else if (m_chooseSp.enabled)
		{
			m_chooseSp.enabled = false;
		}
	}
	
	private void OnClick()
	{
		// Clicks do nothing until SetData has given the row a parent.
		if (m_parent != null)
		{
			m_parent.m_chooseUnionID = m_unionID;
			Client.DoChooseUnionFighter(m_unionID);
		}
	}
}
