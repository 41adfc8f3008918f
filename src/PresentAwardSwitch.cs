/*
 * Hides the present-award panel at startup when the server list result reports the present award
 * as off. When the award is on, or no panel is assigned, nothing changes.
 */
using UnityEngine;

public class PresentAwardSwitch : MonoBehaviour
{

    //----------------------------------------------------------------------
    // Inspector exposed properties are below here.
    //----------------------------------------------------------------------

    #region Inspector Exposed Fields

    public PresentAwardUI presentAwardUI;

    #endregion

    #region MonoBehaviour Messages

    private void Start()
    {
        bool presentAward = Singleton<Client>.Instance.ServerlistResult.mPresentAward;
        if (!presentAward)
        {
            if (presentAwardUI != null)
            {
                presentAwardUI.SetSelfVisibility(false);
            }
        }
    }

    #endregion
}
