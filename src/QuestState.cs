/// <summary>
/// The quest states the code names, as the server numbers them (PBQuestState.state; a new quest
/// comes with 0, an accepted one with 1).
/// </summary>
public enum QuestState
{
    QS_Finished = 2,
    QS_CanotAccept = 3,
}
