/// <summary>
/// A model of the pet model table: the clips it plays before and after its own.
/// </summary>
public class ModelPlayer
{
    public string Before;

    public string After;
}
