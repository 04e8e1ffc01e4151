// Stand-in for the store's billing plug-in: no store is reached. It answers unpaid: every
// purchase is refused and nothing is owned, unless a test's own call to markBought says so.
using System.Collections.Generic;

public static class BillingStore
{
	internal static readonly List<string> bought = new List<string>();

	public static bool canMakePayments () { return true; }

	public static bool purchase (string productId) { return bought.Contains(productId); }

	public static bool owns (string productId) { return bought.Contains(productId); }

	// for tests only: no start, command or setting of the example calls it
	public static void markBought (string productId) { bought.Add(productId); }
}
