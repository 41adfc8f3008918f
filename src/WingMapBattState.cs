/// <summary>
/// The state of a battle on a wing map. No value is named by the code yet.
/// </summary>
public enum WingMapBattState
{
}
