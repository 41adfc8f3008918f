/// <summary>
/// The state of a farm plot, as the server sends it for each land.
/// </summary>
public enum FarmLandState
{
    Lock,
    ActiveForSeed,
    SeedIng,
    Food,
}
