/// <summary>
/// The kind of a wing virtue. No value is named by the code yet.
/// </summary>
public enum VirtueType
{
}
