/// <summary>
/// One row of the bullet table: how a bullet moves, when and how often it checks for hits, what
/// it does to the targets and what follows it (Next, an emitter id).
/// </summary>
public class ModelBullet
{
    public int Id;
    public int Move_Type;
    public int Is_Act;
    public int UA_Effect_Id;
    public int Dead_Id;
    public int Add_Speed;
    public float Stop_Time;
    public int Check_Clear;
    public float Period;
    public float Check_Time;
    public int Check_Count;
    public float Interval;
    public int Area_Id;
    public int End_Effect_Id;
    public int Next;
    public int Effect_Show;
    public int Effect_Id;
    public int Bullets_clear;
}
