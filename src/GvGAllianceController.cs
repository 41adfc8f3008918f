/*
 * Shows one alliance page at a time from m_UIs, chosen by state value minus one, and remembers a
 * state to return to. On enable it opens the main page if the player has a union, otherwise the
 * enter page. ChangeUnionUI events can open a page and set the return state. Closing goes back to
 * the return state if one is set; otherwise it asks the server for fresh GvG page data.
 */
using UnityEngine;

public class GvGAllianceController : MonoBehaviour {
    public GameObject[] m_UIs;
    private AllianceUIState m_beforeState = AllianceUIState.NONE;

    void OpenOneUI(AllianceUIState state)
    {
        // State value 1 maps to m_UIs[0]; values below 1 change nothing, including the return
        // state.
        int index = (int)state - 1;
        if (index >= 0)
        {
            CloseAllUI();
            m_UIs[index].SetActiveRecursively(true);
            // A plain open clears the return state; the two-argument overload sets it again
            // afterwards.
            m_beforeState = AllianceUIState.NONE;
        }
    }

    public void OpenOneUI(AllianceUIState state, AllianceUIState beforeState)
    {
        this.OpenOneUI(state);
        m_beforeState = beforeState;
    }
    
    void CloseAllUI()
    {
        foreach (var item in m_UIs)
        {
            item.SetActiveRecursively(false);
        }
    }

	
	void Awake()
	{
		// The subscription lasts from Awake to OnDestroy, so page changes still arrive while this
		// object is inactive.
		Client.Instance.ChangeUnionUI += OpenOneUI;
	}
	
	void OnDestroy()
	{
		Client.Instance.ChangeUnionUI -= OpenOneUI;
	}
	

    void OnEnable()
    {
        if (Client.GVGMgr.m_MyUnion != null)
        {
            OpenOneUI(AllianceUIState.MainUI);
        }
        else
        {
            OpenOneUI(AllianceUIState.EnterUI);
        }
    }

    void OnClosePage()
    {
        if (m_beforeState == AllianceUIState.NONE)
        {
            CClientSendMessage.SendGetOpenGvgPageData();
        }
        else
        {
            OpenOneUI(m_beforeState);
        }
    }
}
