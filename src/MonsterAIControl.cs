/// <summary>
/// Marks a scene character as a monster driven by an AI; the AI's moves come from the server
/// (MoveControl.InterimMsg). Working is off while the monster cannot act.
/// </summary>
public class MonsterAIControl : ControlActionBase
{
    void Awake()
    {
        Start();

        Working = true;
    }
}
