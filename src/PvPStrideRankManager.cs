/*
 * Holds the consumption ranking data shown by the ranking panel: rule text, status, own rank and
 * points, two row lists, three award lists and the point rules.
 */
using net_protocol;
using System.Collections.Generic;

public class PvPStrideRankManager : Singleton<PvPStrideRankManager>
{
    //消费规则描述
    public string ConsumeRule;

    //排行状态
    public int RankStatus;  

    //我的排名
    public int MyRank;  

    //我的积分
    public float MyPoint;

    //上次排名时间点
    public string LastTime;

    //领取按钮描述
    public string BtnText1;
    public string BtnText2;

    public List<S2CConsumeRankData> rankTop;

    public List<S2CConsumeRankData> rankEnd;
    
    public List<PBWorldRankAward> rankAward1;

    public List<PBWorldRankAward> rankAward2;

    public List<PBWorldRankAward> rankAward3;

    //积分规则
    public List<PBWorldRankPointParam> rankPoint;  

    public void init()
    {

    }

    //检查是否发送信息给服务器主动拉取消费排行信息
    public bool CanUpdateRankInfo()
    {
        // Returns true while no rule text is stored, which callers take as the signal to request
        // config from the server.
        return string.IsNullOrEmpty(ConsumeRule);
    }

}
