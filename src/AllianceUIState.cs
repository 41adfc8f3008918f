/// <summary>
/// The panels of the GvG alliance window.
/// </summary>
public enum AllianceUIState
{
    NONE,
    EnterUI,
    MainUI,
    ContibuteUI,
}
