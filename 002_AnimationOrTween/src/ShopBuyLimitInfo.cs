/// <summary>
/// Pairs an id with a count; both fields default to zero.
/// </summary>
public class ShopBuyLimitInfo
{
	public int id;

	public int count;
}
