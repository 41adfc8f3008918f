/// <summary>
/// Whether a GvG page may open now (asked by OpenGvGUI before it shows the page).
/// </summary>
public abstract class OpenGvGUICondition
{
    public abstract bool CanOpenUI();
}
