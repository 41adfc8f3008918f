/// <summary>
/// Columns of the monster table (CDataMgr.Monsters).
/// </summary>
public static class WDB_Monsters
{
    /// <summary>
    /// Each constant is a column index into a monster row, from 0 for the id up to 35 with no gaps,
    /// so a column added at the end takes 36.
    /// </summary>
    public const int Id = 0;
    public const int Level = 1;
    public const int Type = 2;
    public const int Life = 3;
    public const int Str = 4;
    public const int Int = 5;
    public const int Stunt = 6;
    public const int Hit = 7;
    public const int Duck = 8;
    public const int Crt = 9;
    public const int Tenacity = 10;
    public const int BrokenArmour = 11;
    public const int Ward = 12;
    public const int Physics_Defence = 13;
    public const int Magic_Defence = 14;
    public const int Stunt_Defence = 15;
    /// <summary>
    /// Flame, ice, dark and thunder each take a block of four columns (attack, defence, Eff_1_Pro,
    /// Eff_2_Pro), so block k starts at 16 + 4k: thunder is k = 3, at 28.
    /// </summary>
    public const int Flame_Attack = 16;
    public const int Flame_Defence = 17;
    public const int Flame_Eff_1_Pro = 18;
    public const int Flame_Eff_2_Pro = 19;
    public const int Ice_Attack = 20;
    public const int Ice_Defence = 21;
    public const int Ice_Eff_1_Pro = 22;
    public const int Ice_Eff_2_Pro = 23;
    public const int Dark_Attack = 24;
    public const int Dark_Defence = 25;
    public const int Dark_Eff_1_Pro = 26;
    public const int Dark_Eff_2_Pro = 27;
    public const int Thunder_Attack = 28;
    public const int Thunder_Defence = 29;
    public const int Thunder_Eff_1_Pro = 30;
    public const int Thunder_Eff_2_Pro = 31;
    public const int Collider_Width = 32;
    public const int Collider_Height = 33;
    public const int Speed = 34;
    public const int AttackType = 35;
}
