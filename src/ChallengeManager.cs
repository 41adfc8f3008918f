/*
 * Keeps the ids of finished quests: init replaces the whole list, and addQuestToFinished appends
 * one id unless it is already present.
 */
using System.Collections.Generic;

/// <summary>
/// The occupation (challenge) quests the role has finished.
/// </summary>
public class ChallengeManager
{
    public List<int> FinishedQuests = new List<int>();

    public void init(List<int> finishedQuests)
    {
        FinishedQuests.Clear();
        // A null list leaves the record empty.
        if (finishedQuests != null)
        {
            FinishedQuests.AddRange(finishedQuests);
        }
    }

    public void addQuestToFinished(int questId)
    {
        if (!FinishedQuests.Contains(questId))
        {
            FinishedQuests.Add(questId);
        }
    }
}
