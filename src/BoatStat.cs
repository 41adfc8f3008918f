/// <summary>
/// One treasure-map boat as the server last reported it: its life, its buff and its position.
/// </summary>
public class BoatStat
{
    public int Life;

    public int Buff;

    public int Position;

    public BoatStat(int life, int buff, int position)
    {
        Life = life;
        Buff = buff;
        Position = position;
    }
}
