/// <summary>
/// Marks the local player while it fights by itself (auto fight). Working is off while it cannot
/// act.
/// </summary>
public class PlayerAutoAIControl : ControlActionBase
{
    void Awake()
    {
        Start();

        Working = true;
    }
}
