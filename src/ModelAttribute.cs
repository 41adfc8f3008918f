/// <summary>
/// The fighting attributes of one scene character (the Data of its controls; all controls of a
/// character share one instance). The base values come from the tables; the Added values are what
/// running buffers add on top of them.
/// </summary>
public class ModelAttribute
{
    /// <summary>
    /// Base values, filled from a monster row or from a player's battle attributes. LoadPlayer
    /// never sets Type, so a player's Type stays 0.
    /// </summary>
    public int Level;
    public int Type;
    public int Life;
    /// <summary>
    /// LoadPlayer fills Str, Int and Stunt from physics_attack, magic_attack and stunt_attack. It
    /// fills Crt from crit.
    /// </summary>
    public int Str;
    public int Int;
    public int Stunt;
    public int Hit;
    public int Duck;
    public int Crt;
    public int Tenacity;
    public int BrokenArmour;
    public int Ward;

    /// <summary>
    /// These defences pair with Str, Int and Stunt, and both loaders fill them.
    /// </summary>
    public int Physics_Defence;
    public int Magic_Defence;
    public int Stunt_Defence;

    /// <summary>
    /// The sixteen elemental values come only from the monster table. A record built by LoadPlayer
    /// keeps all of them at 0.
    /// </summary>
    public int Flame_Attack;
    public int Flame_Defence;
    public int Flame_Eff_1_Pro;
    public int Flame_Eff_2_Pro;
    public int Ice_Attack;
    public int Ice_Defence;
    public int Ice_Eff_1_Pro;
    public int Ice_Eff_2_Pro;
    public int Dark_Attack;
    public int Dark_Defence;
    public int Dark_Eff_1_Pro;
    public int Dark_Eff_2_Pro;
    public int Thunder_Attack;
    public int Thunder_Defence;
    public int Thunder_Eff_1_Pro;
    public int Thunder_Eff_2_Pro;

    /// <summary>
    /// Only LoadMonster sets the collision size. Player records keep width and height at 0.
    /// </summary>
    public int Collider_Width;
    public int Collider_Height;

    //the head portrait, a texture path ("-1" or "0": none)
    public string Image;

    /// <summary>
    /// Nothing in this class writes the Added values, so each one is 0 on a new record. They are
    /// floats except AddedDuck, which is an int.
    /// </summary>
    public float AddedPhysics_Attack;
    public float AddedPhysics_Defence;
    public float AddedMagic_Attack;
    public float AddedMagic_Defence;
    public float AddedStunt_Attack;
    public float AddedStunt_Defence;
    public float AddedHit;
    public float AddedCrt;
    public int AddedDuck;
    public float AddedDamage;
    public float AddedFlame_Attack;
    public float AddedFlame_Defence;
    public float AddedIce_Attack;
    public float AddedIce_Defence;
    public float AddedDark_Attack;
    public float AddedDark_Defence;
    public float AddedThunder_Attack;
    public float AddedThunder_Defence;

    /// <summary>
    /// The attributes of a player of that level with its battle attributes (none: all 0).
    /// </summary>
    public static ModelAttribute LoadPlayer(int level, net_protocol.PlayerBattleAttr battle)
    {
        // Each call returns a new record. With battle null, only Level is set: LoadPlayer(30,
        // null) gives Level 30, with Life and every other value at 0.
        ModelAttribute data = new ModelAttribute();
        data.Level = level;

        if (battle != null)
        {
            data.Life = battle.life;
            data.Str = battle.physics_attack;
            data.Int = battle.magic_attack;
            data.Stunt = battle.stunt_attack;
            data.Physics_Defence = battle.physics_defence;
            data.Magic_Defence = battle.magic_defence;
            data.Stunt_Defence = battle.stunt_defence;
            data.Hit = battle.hit;
            data.Duck = battle.duck;
            data.Crt = battle.crit;
            data.Tenacity = battle.tenacity;
            data.BrokenArmour = battle.brokenarmour;
            data.Ward = battle.ward;
        }

        return data;
    }

    /// <summary>
    /// The attributes of a monster row, or null when the monster table has no such row.
    /// </summary>
    public static ModelAttribute LoadMonster(int id)
    {
        WDBData db = CDataMgr.Monsters;
        // Two cases return null rather than a record of zeros: a monster table that is not loaded,
        // and an id whose row has no Id column value. Callers must check for null.
        if ((db == null) || (db.GetData(id, WDB_Monsters.Id) == null))
        {
            return null;
        }

        ModelAttribute data = new ModelAttribute();
        // Each column is read on its own from the same row id. A new monster attribute needs both
        // a field above and a read here, or it stays 0.
        data.Level = db.GetData<int>(id, WDB_Monsters.Level);
        data.Type = db.GetData<int>(id, WDB_Monsters.Type);
        data.Life = db.GetData<int>(id, WDB_Monsters.Life);
        data.Str = db.GetData<int>(id, WDB_Monsters.Str);
        data.Int = db.GetData<int>(id, WDB_Monsters.Int);
        data.Stunt = db.GetData<int>(id, WDB_Monsters.Stunt);
        data.Hit = db.GetData<int>(id, WDB_Monsters.Hit);
        data.Duck = db.GetData<int>(id, WDB_Monsters.Duck);
        data.Crt = db.GetData<int>(id, WDB_Monsters.Crt);
        data.Tenacity = db.GetData<int>(id, WDB_Monsters.Tenacity);
        data.BrokenArmour = db.GetData<int>(id, WDB_Monsters.BrokenArmour);
        data.Ward = db.GetData<int>(id, WDB_Monsters.Ward);
        data.Physics_Defence = db.GetData<int>(id, WDB_Monsters.Physics_Defence);
        data.Magic_Defence = db.GetData<int>(id, WDB_Monsters.Magic_Defence);
        data.Stunt_Defence = db.GetData<int>(id, WDB_Monsters.Stunt_Defence);
        data.Flame_Attack = db.GetData<int>(id, WDB_Monsters.Flame_Attack);
        data.Flame_Defence = db.GetData<int>(id, WDB_Monsters.Flame_Defence);
        data.Flame_Eff_1_Pro = db.GetData<int>(id, WDB_Monsters.Flame_Eff_1_Pro);
        data.Flame_Eff_2_Pro = db.GetData<int>(id, WDB_Monsters.Flame_Eff_2_Pro);
        data.Ice_Attack = db.GetData<int>(id, WDB_Monsters.Ice_Attack);
        data.Ice_Defence = db.GetData<int>(id, WDB_Monsters.Ice_Defence);
        data.Ice_Eff_1_Pro = db.GetData<int>(id, WDB_Monsters.Ice_Eff_1_Pro);
        data.Ice_Eff_2_Pro = db.GetData<int>(id, WDB_Monsters.Ice_Eff_2_Pro);
        data.Dark_Attack = db.GetData<int>(id, WDB_Monsters.Dark_Attack);
        data.Dark_Defence = db.GetData<int>(id, WDB_Monsters.Dark_Defence);
        data.Dark_Eff_1_Pro = db.GetData<int>(id, WDB_Monsters.Dark_Eff_1_Pro);
        data.Dark_Eff_2_Pro = db.GetData<int>(id, WDB_Monsters.Dark_Eff_2_Pro);
        data.Thunder_Attack = db.GetData<int>(id, WDB_Monsters.Thunder_Attack);
        data.Thunder_Defence = db.GetData<int>(id, WDB_Monsters.Thunder_Defence);
        data.Thunder_Eff_1_Pro = db.GetData<int>(id, WDB_Monsters.Thunder_Eff_1_Pro);
        data.Thunder_Eff_2_Pro = db.GetData<int>(id, WDB_Monsters.Thunder_Eff_2_Pro);
        // The collider size in this row is the only source of Collider_Width and Collider_Height.
        data.Collider_Width = db.GetData<int>(id, WDB_Monsters.Collider_Width);
        data.Collider_Height = db.GetData<int>(id, WDB_Monsters.Collider_Height);
        return data;
    }
}
