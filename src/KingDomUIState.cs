/// <summary>
/// The pages of the GvG kingdom window, one-based against its m_UIs.
/// </summary>
public enum KingDomUIState
{
    DiscussHallUI = 1,
    KingFightUI,
}
