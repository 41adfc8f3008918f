/*
 * On each enable, fills the content label from the GvgIntroduce table at key 3, column 1.
 */
using UnityEngine;

public class HelpRuleController:MonoBehaviour
{
    public UILabel m_content;

    void OnEnable()
    {
        m_content.text = CDataMgr.GvgIntroduce.GetData<string>(3, 1);
    }
}
