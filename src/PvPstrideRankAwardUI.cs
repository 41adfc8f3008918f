using net_protocol;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The spending-rank award panel (UI nodes "PvPstrideRankAward" and "PvPstrideRankFinalAward"):
/// the award reply shows it, then its step gives one row per rank band, with the band's awards
/// and point rule.
/// </summary>
public class PvPstrideRankAwardUI : MonoBehaviour
{
    public GameObject m_CellPrefab = null;
    public GameObject m_CellParent = null;

    void OnEnable()
    {
        Singleton<Client>.Instance.ConsumeStepInfo += OnConsumeStepInfo;
    }

    void OnDisable()
    {
        Singleton<Client>.Instance.ConsumeStepInfo -= OnConsumeStepInfo;
    }

    void OnConsumeStepInfo(int step, int rankidx, int hastime, int status, int lastRankPoint)
    {
        foreach (PvPstrideAwardCell cell in m_CellParent.GetComponentsInChildren<PvPstrideAwardCell>())
        {
            DestroyImmediate(cell.gameObject);
        }
        List<PBWorldRankAward> awards = Client.PvPStrideRankMgr.rankAward3;
        if (step == 1)
        {
            awards = Client.PvPStrideRankMgr.rankAward1;
        }
        else if (step == 2)
        {
            awards = Client.PvPStrideRankMgr.rankAward2;
        }
        Vector3 v = Vector3.zero;
        for (int i = 0; i < awards.Count; i++)
        {
            GameObject go = NGUITools.AddChild(m_CellParent, m_CellPrefab);
            v.y = -100 * i;
            go.transform.localPosition = v;
            go.GetComponent<PvPstrideAwardCell>().SetData(awards[i].ceil, awards[i].floor, awards[i].awards, Client.PvPStrideRankMgr.rankPoint);
        }
    }
}
