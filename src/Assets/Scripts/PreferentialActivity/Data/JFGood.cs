/// <summary>
/// Plain data pair holding an item ID and its price.
/// </summary>
public class JFGood
{
    public int itemID;
    public int price;
}
