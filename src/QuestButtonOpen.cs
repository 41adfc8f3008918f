/*
 * Shows the daily quest button only while some daily quest is still open. On enable, and after a
 * daily quest is finished or abandoned, it hides itself if none remain open. On a level-up that
 * reaches the daily quest level, it shows itself if its parent is active. Clicking shows the Quest
 * UI node and the daily quest view.
 */
using UnityEngine;
using System.Collections.Generic;

 
public class QuestButtonOpen : MonoBehaviour
{
    void OnEnable()
    {
        if (GuideDailyQuest())
            this.gameObject.SetActiveRecursively(false);
    }

    void OnDisable()
    {
    }
	
	void Awake()
	{
		// Subscribing in Awake lets BtnOpen reactivate the button even while it is inactive.
		Client.Instance.ExpLevelChanged += this.BtnOpen;
		Client.Instance.DailyQuestFinished += this.BtnClose;
		Client.Instance.DailyQuestAbandon += this.BtnClose;
	}
	
	void OnDestroy()
	{
		Client.Instance.ExpLevelChanged -= this.BtnOpen;
		Client.Instance.DailyQuestFinished -= this.BtnClose;
		Client.Instance.DailyQuestAbandon -= this.BtnClose;
	}
	
	void Update()
	{
	}

    void OnClick()
    {
        Client.DoUINodeShow("Quest", true);
        Client.DoShowDailyQuest();
    }

    bool GuideDailyQuest()
    {
        List<int> quests = new List<int>();
        foreach (int q in Client.QuestMgr.DailyQuests)
        {
            Quest quest = Client.QuestMgr.GetQuest(q);
            // Finished and cannot-accept quests do not count as open; the list is used only to
            // count the rest.
            if (quest.State == QuestState.QS_Finished || quest.State == QuestState.QS_CanotAccept)
                continue;
            quests.Add(q);
        }

        // True means no daily quest is open, for example when all are finished or the daily list
        // is empty.
        return (quests.Count == 0);
    }

    void BtnOpen(bool levelup)
    {
        if (levelup)
        {
            // The parent's own active flag is checked so the button is not shown under a hidden
            // parent.
            if (Client.ClientRole.level >= CPlayerConfig.CanDoDailyQuestLV && this.gameObject.transform.parent.gameObject.active)
            {
                this.gameObject.SetActiveRecursively(true);
            }
        }
    }

    //完成日常任务或者放弃日常任务后调用
    void BtnClose(int id)
    {
        if (GuideDailyQuest())
            this.gameObject.SetActiveRecursively(false);
    }
}
