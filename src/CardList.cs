using System.Collections.Generic;

/// <summary>
/// A card an egg can give: ids 0 to 5 are the pets' fragments, 6 food, 7 medicine. Its icon is
/// ImagPath under Manager.PetPath.
/// </summary>
public class CardData
{
    public int Id;
    public string ImagPath;
    public int SellPrice;
}

/// <summary>
/// The cards of the Card table; a card's Id is its row.
/// </summary>
public class CardList
{
    public List<CardData> cardList = new List<CardData>();

    public CardList()
    {
        foreach (string[] row in Manager.Instance.ReadTable(Manager.CardName))
        {
            cardList.Add(new CardData { Id = cardList.Count, ImagPath = row[0], SellPrice = int.Parse(row[1]) });
        }
    }
}
