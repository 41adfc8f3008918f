using System.Collections.Generic;
using net_protocol;

/// <summary>
/// One of the role's pets: its id, its row in the Pet_pet table, level, experience, aptitudes and
/// skills.
/// </summary>
public class Pet
{
    public int PetID;

    public int PetDbID;

    public int Level;

    public int CurExp;

    public List<int> InteList = new List<int>();

    public List<PBPetSkill> PetSkill = new List<PBPetSkill>();

    public List<int> ParseInteList(List<int> qualifi)
    {
        return new List<int>(qualifi);
    }
}
