/// <summary>
/// A quest of the role, in the state the server sent.
/// </summary>
public class Quest
{
    public QuestState State;
}
