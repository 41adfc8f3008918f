/// <summary>
/// The kind of a light on a wing map. No value is named by the code yet.
/// </summary>
public enum WingMapLightType
{
}
