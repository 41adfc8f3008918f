/*
 * One member row in the battle setup. It shows the name, level and profession, plus two toggles,
 * join and control, whose on state is the active state of m_JoinBattle and m_Control. A toggle
 * updates the matching entries in Client.GVGMgr.GangMemberList. It then copies the row's state
 * into JoinBattleList, either updating entries with the same role ID or adding this row's own
 * record. The toggles depend on each other: turning join off also turns control off, and turning
 * control on while not joined also joins.
 */
using net_protocol;
using UnityEngine;


public class MemberCell : MonoBehaviour
{
  public UILabel m_NameLabel;
  public UILabel m_LevelLabel;
  public UILabel m_OccupationLabel;
  public GameObject m_JoinBattle;
  public GameObject m_Control;
  private PBKingGangRole member;
  /// <summary>
  /// One record per member given by SetCell; once added to JoinBattleList, later edits change
  /// that stored entry too.
  /// </summary>
  private PBKingBattleSet joinCell = new PBKingBattleSet();
  
  void OnEnable()
  {
    m_JoinBattle.SetActiveRecursively(false);
    m_Control.SetActiveRecursively(false);    
  }
  
  /// <summary>
  /// Starts a fresh battle record, so edits made under a previous member never reach this member's
  /// entry.
  /// </summary>
  public void SetCell(PBKingGangRole cell)
  {
    member = cell;
    joinCell = new PBKingBattleSet();
    if(cell != null)
    {
      m_NameLabel.text = cell.roleName;      
      m_LevelLabel.text = cell.level.ToString();
      
      int count = CDataMgr.Title.GetRecordCount();
      // Title rows are read by index from 1 up to the record count. The last row whose profession
      // ID matches wins, and with no match the label keeps its old text.
      for(int i=1; i<=count; ++i)
      {
        WDBSheetLine data=CDataMgr.Title.GetData(i);
        if(cell.occupation == data.GetData<int>(WDB_Title.UseProfession))
        {
          m_OccupationLabel.text = data.GetData<string>(WDB_Title.Profession); 
        }
      }
      // Both markers are hidden first, then shown from the member's isJoin and isAdmin.
      m_JoinBattle.SetActiveRecursively(false);
      m_Control.SetActiveRecursively(false);
      if(cell.isJoin)
      {
        m_JoinBattle.SetActiveRecursively(true);
      } 
      
      if(cell.isAdmin)
      {        
        m_Control.SetActiveRecursively(true);
      }        
      
    }    
  }
  
  /// <summary>
  /// Flips join for this member. The marker's current state decides the direction, every
  /// GangMemberList entry with the same role ID is updated, and joinCell copies the final state.
  /// </summary>
  void onJoin()
  {
    if(member != null)
    {      
      // Join is currently on, so this click turns it off.
      if(m_JoinBattle.active)
      {
        foreach(PBKingGangRole whole in Client.GVGMgr.GangMemberList)
        {
          if(member.roleId == whole.roleId)
          {            
            whole.isJoin = false;
            joinCell.roleId = whole.roleId;
            joinCell.isJoin = whole.isJoin;
            joinCell.isAdmin = whole.isAdmin;
          }
        }
        m_JoinBattle.active = false;
        // Leaving the battle also drops control through onControlEx, which syncs the lists itself.
        if(m_Control.active)
        {     
          onControlEx();
        }
      }
      else
      {
        foreach(PBKingGangRole whole in Client.GVGMgr.GangMemberList)
        {
          if(member.roleId == whole.roleId)
          {
            
            whole.isJoin = true;
            joinCell.roleId = whole.roleId;
            joinCell.isJoin = whole.isJoin;
            joinCell.isAdmin = whole.isAdmin;
          }
        }
        m_JoinBattle.active = true;
      }
      bool found = false;
      // Updates every JoinBattleList entry with this role ID. joinCell is added only when none
      // exists, so later calls find and update that same object.
      foreach(PBKingBattleSet battle in Client.GVGMgr.JoinBattleList)
      {
        if(battle.roleId == joinCell.roleId)
        {
          battle.isJoin = joinCell.isJoin;
          battle.isAdmin = joinCell.isAdmin;
          found = true;
        }
      }
      if(!found)
      {
        Client.GVGMgr.JoinBattleList.Add(joinCell);
      }
    }
  }
  
  /// <summary>
  /// Example: with join off and control off, a click turns control on, then onJoin turns join on
  /// too. Turning control off leaves join as it is.
  /// </summary>
  void onControl()
  {
    onControlEx();
    if(m_Control.active && !m_JoinBattle.active)
    {
      onJoin();          
    }
  } 
  
  /// <summary>
  /// Flips control only, with the same list syncing as onJoin; onJoin and onControl call it to keep
  /// the two toggles consistent.
  /// </summary>
  void onControlEx()
  {
    if(member != null)
    {      
      
      if(m_Control.active)
      {
        foreach(PBKingGangRole whole in Client.GVGMgr.GangMemberList)
        {
          if(member.roleId == whole.roleId)
          {            
            whole.isAdmin = false;
            joinCell.roleId = whole.roleId;
            joinCell.isJoin = whole.isJoin;
            joinCell.isAdmin = whole.isAdmin ;
          }
        }
        m_Control.active = false;
      }
      else
      {
        foreach(PBKingGangRole whole in Client.GVGMgr.GangMemberList)
        {
          if(member.roleId == whole.roleId)
          {
            
            whole.isAdmin = true;
            joinCell.roleId = whole.roleId;
            joinCell.isJoin = whole.isJoin;
            joinCell.isAdmin = whole.isAdmin;
          }
        }
        m_Control.active = true;
      }
      bool found = false;
      foreach(PBKingBattleSet battle in Client.GVGMgr.JoinBattleList)
      {
        if(battle.roleId == joinCell.roleId)
        {          
          battle.isJoin = joinCell.isJoin;
          battle.isAdmin = joinCell.isAdmin;
          found = true;
        }
      }
      if(!found)
      {
        Client.GVGMgr.JoinBattleList.Add(joinCell);
      }
    }
  }
}
