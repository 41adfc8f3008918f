/// <summary>
/// The monster attack on the city: whether it is running, and whether its activity npcs have been
/// set up for this run.
/// </summary>
public class AttackCity
{
    public bool BDoing;

    public bool m_bInitActivityNpc;
}
