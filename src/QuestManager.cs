/*
 * Keeps the role's quest data: accepted and finished main quest ids as lists without duplicates,
 * the latest state for each quest id, the latest condition list, and the daily quests in arrival
 * order with their states. Init and InitDailyQuest rebuild from a full list, while the other On
 * methods apply single updates. Daily quests change only through SetDailyQuest and
 * RemoveDailyQuest, which keep DailyQuests and DailyQuestStates holding the same ids. GetQuest
 * reads both state maps to build a Quest on demand.
 */
using System.Collections.Generic;
using net_protocol;

/// <summary>
/// The role's quests: the main quests accepted and finished, quest states and conditions as
/// the server sends them, and today's daily quests.
/// </summary>
public class QuestManager
{
    public List<int> AcceptedQuests = new List<int>();
    public List<int> FinishedQuests = new List<int>();
    public Dictionary<int, PBQuestState> QuestStates = new Dictionary<int, PBQuestState>();
    public List<S2CQuestData.QuestData> QuestConditions = new List<S2CQuestData.QuestData>();

    /// <summary>
    /// Today's daily quests still to do, in the server's order, and their states by quest id.
    /// </summary>
    public List<int> DailyQuests = new List<int>();
    public Dictionary<int, PBQuestState> DailyQuestStates = new Dictionary<int, PBQuestState>();

    public void Init(List<S2CQuestData.QuestData> conditions, List<PBQuestState> states)
    {
        AcceptedQuests.Clear();
        FinishedQuests.Clear();
        // QuestStates is cleared here because OnUpdateQuestState only merges by id and would
        // otherwise keep stale entries.
        QuestStates.Clear();
        OnQuestCondition(conditions);
        OnUpdateQuestState(states);
    }

    public void InitDailyQuest(List<PBQuestState> quests)
    {
        DailyQuests.Clear();
        DailyQuestStates.Clear();
        if (quests != null)
        {
            foreach (PBQuestState quest in quests)
            {
                // If an id appears twice in the list, it keeps its first position and takes the
                // last entry's state and level.
                SetDailyQuest(quest.quest_id, quest.state, quest.level);
            }
        }
    }

    public void OnQuestAccepted(int questId)
    {
        if (!AcceptedQuests.Contains(questId))
        {
            AcceptedQuests.Add(questId);
        }
    }

    public void OnQuestFinished(int questId)
    {
        // Remove does nothing if the quest was never accepted, so a quest can be recorded as
        // finished without being accepted.
        AcceptedQuests.Remove(questId);
        if (!FinishedQuests.Contains(questId))
        {
            FinishedQuests.Add(questId);
        }
    }

    public void OnQuestCondition(List<S2CQuestData.QuestData> conditions)
    {
        QuestConditions.Clear();
        if (conditions != null)
        {
            QuestConditions.AddRange(conditions);
        }
    }

    public void OnUpdateQuestState(List<PBQuestState> states)
    {
        if (states != null)
        {
            foreach (PBQuestState state in states)
            {
                // Later entries for the same id overwrite earlier ones, and ids absent from the
                // list keep their old state.
                QuestStates[state.quest_id] = state;
            }
        }
    }

    public void OnGetDailyQuest(List<PBQuestState> quests)
    {
        InitDailyQuest(quests);
    }

    public void OnRefreshDailyQuest(int questId, int state, int level)
    {
        SetDailyQuest(questId, state, level);
    }

    public void OnAcceptedDailyQuest(int questId, int state, int level)
    {
        SetDailyQuest(questId, state, level);
    }

    public void OnAbandonDailyQuest(int questId)
    {
        RemoveDailyQuest(questId);
        Client.DoDailyQuestAbandon(questId);
    }

    public void OnFinishedDailyQuest(int questId)
    {
        RemoveDailyQuest(questId);
        Client.DoDailyQuestFinished(questId);
    }

    /// <summary>
    /// The quest with that id (today's daily quests first) in the state the server sent, or null.
    /// </summary>
    public Quest GetQuest(int questId)
    {
        PBQuestState state;
        if (!DailyQuestStates.TryGetValue(questId, out state) && !QuestStates.TryGetValue(questId, out state))
        {
            return null;
        }
        Quest quest = new Quest();
        // The int is cast directly, so a value with no named member, such as 0 or 1, is still
        // returned, and 2 becomes QS_Finished.
        quest.State = (QuestState)state.state;
        return quest;
    }

    private void SetDailyQuest(int questId, int state, int level)
    {
        PBQuestState quest;
        // An existing entry keeps its place in DailyQuests and its PBQuestState object, which is
        // updated in place. A new id is appended to the end.
        if (!DailyQuestStates.TryGetValue(questId, out quest))
        {
            quest = new PBQuestState();
            quest.quest_id = questId;
            DailyQuestStates[questId] = quest;
            DailyQuests.Add(questId);
        }
        quest.state = state;
        quest.level = level;
    }

    private void RemoveDailyQuest(int questId)
    {
        DailyQuests.Remove(questId);
        DailyQuestStates.Remove(questId);
    }
}
