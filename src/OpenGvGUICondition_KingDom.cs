/// <summary>
/// Allows the kingdom UI only when the player has a kingdom. A king_role_id of 0 or below at the
/// default king-power step shows tip E_CT_3307 and refuses; having no kingdom refuses without a
/// tip.
/// </summary>
public class OpenGvGUICondition_KingDom:OpenGvGUICondition
{
	public OpenGvGUICondition_KingDom ()
	{
	}
	
	public override bool CanOpenUI ()
	{
		bool canOpen = false;
		if(Client.GVGMgr.m_MyKingDom != null)
		{
			if (Client.GVGMgr.m_MyKingDom.king_role_id <= 0 && Client.GVGMgr.GetKingPowerStep() == default(KingPowerStep)) 
			{
				Client.DoTishiCentre(0, CDataMgr.GetText(EClientText.E_CT_3307), 1);
			}
			else
			{
				canOpen = true;	
			}
		}
		return canOpen;
	}
}
