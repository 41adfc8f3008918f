using System.Collections.Generic;

/// <summary>
/// The pets picked for selling, by pet id.
/// </summary>
public class PetSellList
{
    public List<int> pet_id = new List<int>();
}
