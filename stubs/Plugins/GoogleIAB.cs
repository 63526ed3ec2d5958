// Stand-in for the Google Play in-app billing plug-in. No store is reached: it answers unpaid (a
// purchase fails, a restore finds nothing owned) unless a test's own call sets answersPaid; then a
// purchase succeeds and a restore finds what was bought.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class GoogleIAB
{
	public static bool answersPaid = false;
	public static event Action<string> purchaseSucceededEvent;
	public static event Action<string[]> queryInventorySucceededEvent;
	private static List<string> bought = new List<string>();

	public static void init(string publicKey)
	{
		Debug.Log("GoogleIAB: init");
	}

	public static void purchaseProduct(string sku)
	{
		Debug.Log("GoogleIAB: purchase " + sku + (answersPaid ? ": paid" : ": failed, not paid"));
		if (!answersPaid) return;
		bought.Add(sku);
		if (purchaseSucceededEvent != null) purchaseSucceededEvent(sku);
	}

	public static void queryInventory(string[] skus)
	{
		string[] owned = answersPaid ? Array.FindAll(skus, bought.Contains) : new string[0];
		Debug.Log("GoogleIAB: inventory holds " + owned.Length + " of " + skus.Length);
		if (queryInventorySucceededEvent != null) queryInventorySucceededEvent(owned);
	}
}
