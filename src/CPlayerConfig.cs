/// <summary>
/// Where a new role starts.
/// </summary>
public class CPlayerConfig
{
    /// <summary>
    /// The quest a role that has passed no scene is given.
    /// </summary>
    public const int DefaultQuest = 1;

    /// <summary>
    /// The scene a role that has passed no scene is sent into.
    /// </summary>
    public const int DefaultScene = 1;

    /// <summary>
    /// The scene of the asynchronous arena fights.
    /// </summary>
    public const int PVPAsyncScene = 2;

    /// <summary>
    /// The role level from which daily quests can be done.
    /// </summary>
    public const int CanDoDailyQuestLV = 10;
}
