using System;
using System.Collections.Generic;

/// <summary>
/// One pet, a row of the Pet table. IsLock true means unlocked; debris and debrisNum are its
/// fragments. Its frames are ImagPath followed by 0 to 9 under Manager.PetPath.
/// </summary>
[Serializable]
public class PetData
{
    public int Id;
    public string Name;
    public string ImagPath;
    public petType type;
    public bool IsLock;
    public int debris;
    public int debrisNum;
}

/// <summary>
/// The pets, from the Pet table (a pet's Id is its row); Save keeps them through SaveManager under
/// Manager.PetName, where the next start reads them back.
/// </summary>
[Serializable]
public class PetList
{
    public List<PetData> petList = new List<PetData>();

    public PetList()
    {
        foreach (string[] row in Manager.Instance.ReadTable(Manager.PetName))
        {
            petList.Add(new PetData
            {
                Id = petList.Count,
                Name = row[0],
                ImagPath = row[1],
                type = (petType)Enum.Parse(typeof(petType), row[2]),
                IsLock = bool.Parse(row[3]),
                debris = int.Parse(row[4]),
                debrisNum = int.Parse(row[5])
            });
        }
    }

    public void Save()
    {
        SaveManager.Instance.SaveData(Manager.PetName, this);
    }
}
