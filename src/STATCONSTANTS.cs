/// <summary>
/// Fixed shop tables.
/// </summary>
public class STATCONSTANTS
{
	/// <summary>
	/// How each gun (by gun list index) is bought; 2 is gold. Every gun is priced in gold, as the
	/// special offer charges its price in coins.
	/// </summary>
	public static int[] gunPurchasePriceType = { 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2 };
}
