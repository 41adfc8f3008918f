/// <summary>
/// Marks a scene character as a player played by the computer. Working is off while it cannot act.
/// </summary>
public class PlayerAIControl : ControlActionBase
{
    void Awake()
    {
        Start();

        Working = true;
    }
}
