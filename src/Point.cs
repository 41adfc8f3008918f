/// <summary>
/// A point of the scene floor.
/// </summary>
public class Point
{
    public float x;
    public float y;
}
