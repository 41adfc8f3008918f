using System.Collections.Generic;
using net_protocol;

/// <summary>
/// The role's pets: the list, the equipped (domesticated) pet, the pet shown following the role,
/// the training entries and the pets picked for selling.
/// </summary>
public class PetManager
{
    public List<Pet> PetList = new List<Pet>();

    public List<PBPetTraining> TrainList = new List<PBPetTraining>();

    public int CurEquipItemID;

    public int DisplayPet;

    public PetSellList PetSellList = new PetSellList();

    /// <summary>
    /// The server's pet id also names the pet's row in the Pet_pet table.
    /// </summary>
    public Pet ParseToPet(S2CPet data)
    {
        Pet pet = new Pet();
        pet.PetID = data.petId;
        pet.PetDbID = data.petId;
        pet.Level = data.petLevel;
        pet.CurExp = data.currExp;
        pet.InteList = pet.ParseInteList(data.qualifi);
        return pet;
    }

    public List<Pet> ParseToPetList(List<S2CPet> list)
    {
        List<Pet> pets = new List<Pet>();
        foreach (S2CPet data in list)
        {
            pets.Add(ParseToPet(data));
        }
        return pets;
    }

    /// <summary>
    /// The pet the pet screens show: the equipped one. Null when no pet is equipped.
    /// </summary>
    public Pet GetViewPetItem()
    {
        return FindPet(CurEquipItemID);
    }

    public Pet FindPet(int id)
    {
        foreach (Pet pet in PetList)
        {
            if (pet.PetID == id)
            {
                return pet;
            }
        }
        return null;
    }

    /// <summary>
    /// The model of that id, or null when the pet model table has none.
    /// </summary>
    public ModelPlayer GetPetModel(int id)
    {
        WDBSheetLine line = CDataMgr.Pet.GetData(id);
        if (line == null)
        {
            return null;
        }
        ModelPlayer model = new ModelPlayer();
        model.Before = line.GetData<string>(WDB_Pet.Before);
        model.After = line.GetData<string>(WDB_Pet.After);
        return model;
    }

    public string GetActorClipByID(int id)
    {
        return CDataMgr.Pet.GetData<string>(id, WDB_Pet.Clip);
    }
}
