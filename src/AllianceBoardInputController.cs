/*
 * Passes the new selection focus flag to m_target as a ModifyCallBoard message whenever this
 * object's selection changes; nothing is sent while no target is set, and the message may have no
 * receiver.
 */
using UnityEngine;

public class AllianceBoardInputController : MonoBehaviour {
    public GameObject m_target;
    private string m_modifyFunc="ModifyCallBoard";

    void OnSelect(bool focus)
    {
        if (m_target != null)
        {
            m_target.SendMessage(m_modifyFunc, focus, SendMessageOptions.DontRequireReceiver);
        }
    }
}
