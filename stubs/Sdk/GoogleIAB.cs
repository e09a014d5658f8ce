// Stand-in for the billing plugin: it answers unpaid. Every purchase fails, and a restore finds
// nothing. Only a test's own call (AnswerPaidForTest) makes a purchase succeed.
using System;

public static class GoogleIAB
{
	static bool answerPaid;

	/// <summary>The product bought, when a purchase succeeds.</summary>
	public static event Action<string> purchaseSucceededEvent = delegate { };
	/// <summary>The product and the reason, when a purchase fails.</summary>
	public static event Action<string, string> purchaseFailedEvent = delegate { };

	/// <summary>For tests alone: makes every later purchase answer paid (or unpaid again).</summary>
	public static void AnswerPaidForTest(bool paid) { answerPaid = paid; }

	public static void init(string publicKey) { }
	public static void queryInventory(string[] skus) { }

	public static void purchaseProduct(string sku)
	{
		if (answerPaid) purchaseSucceededEvent(sku);
		else purchaseFailedEvent(sku, "The purchase was not paid.");
	}

	public static void consumeProduct(string sku) { }
	public static void consumeProducts(string[] skus) { }
}
