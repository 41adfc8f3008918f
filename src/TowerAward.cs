using UnityEngine;
using net_protocol;

/// <summary>
/// The award dialog at the end of a tower or activity fight (prefab Prefab/UI/Tower/TowerAward):
/// the award the server sent and the button that closes it.
/// </summary>
[RequireComponent(typeof(AutoClose))]
public class TowerAward : MonoBehaviour
{
    public delegate void OnButtonClick();

    public GameObject Button;

    private S2CRooomSceneAward m_SceneAward;
    private S2CActivityOutScene m_ActivityAward;
    private OnButtonClick m_OnClick;

    public S2CRooomSceneAward SceneAward
    {
        get { return m_SceneAward; }
    }

    public S2CActivityOutScene ActivityAward
    {
        get { return m_ActivityAward; }
    }

    public void SetAward(S2CRooomSceneAward award)
    {
        m_SceneAward = award;
    }

    public void SetAward(S2CActivityOutScene award)
    {
        m_ActivityAward = award;
    }

    /// <summary>
    /// Shows or hides the button; onClick (may be null) runs when it is clicked, before the dialog
    /// closes.
    /// </summary>
    public void ShowButton(bool show, OnButtonClick onClick)
    {
        if (Button != null)
        {
            Button.SetActiveRecursively(show);
        }

        m_OnClick = onClick;
    }

    //the button was clicked
    void OnClickButton()
    {
        if (m_OnClick != null)
        {
            m_OnClick();
        }

        Destroy(gameObject);
    }
}
