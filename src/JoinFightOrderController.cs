/*
 * On start, creates one order cell for each number from 1 to MaxFight in GvGConfig row 1. Each
 * cell gets its number and this panel's GameObject, and the grid is then repositioned.
 */
using UnityEngine;

public class JoinFightOrderController:MonoBehaviour
{
    public GameObject m_cellPrefab;

    public GameObject m_cellParent;
    

    void Start()
    { 
        int length = CDataMgr.GvGConfig.GetData<int>(1, WDB_GvGConfig.MaxFight);
        // Numbers start at 1, so a MaxFight of 5 makes cells 1 to 5; a value of 0 or below makes
        // none.
        for (int i = 1; i <= length; i++)
        {
            GameObject cell = NGUITools.AddChild(m_cellParent, m_cellPrefab);
            FighterOrderNumberController ctl = cell.GetComponentInChildren<FighterOrderNumberController>();
            if (ctl != null)
            {
                ctl.SetData(i,gameObject);//是有意而为之，所有的父控件通过事件传递给父类
            }
        }
        // Repositioning is requested once, after all cells exist, so the grid lays them out
        // together.
        m_cellParent.GetComponent<UIGrid>().repositionNow = true;
    }
}
