/// <summary>
/// The state of a wing map. No value is named by the code yet.
/// </summary>
public enum WingMapType
{
}
