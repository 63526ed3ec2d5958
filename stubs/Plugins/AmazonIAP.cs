// Stand-in for the Amazon in-app purchasing plug-in. No store is reached: it answers unpaid (a
// purchase fails, a restore finds nothing owned) unless a test's own call sets answersPaid; then a
// purchase succeeds and a restore finds what was bought.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class AmazonIAP
{
	public static bool answersPaid = false;
	public static event Action<string> purchaseSuccessfulEvent;
	public static event Action<string[]> purchaseUpdatesRequestSuccessfulEvent;
	private static List<string> bought = new List<string>();

	public static void initiateItemDataRequest(string[] skus)
	{
		Debug.Log("AmazonIAP: item data for " + string.Join(", ", skus));
	}

	public static void initiatePurchaseRequest(string sku)
	{
		Debug.Log("AmazonIAP: purchase " + sku + (answersPaid ? ": paid" : ": failed, not paid"));
		if (!answersPaid) return;
		bought.Add(sku);
		if (purchaseSuccessfulEvent != null) purchaseSuccessfulEvent(sku);
	}

	public static void initiatePurchaseUpdatesRequest()
	{
		string[] owned = answersPaid ? bought.ToArray() : new string[0];
		Debug.Log("AmazonIAP: purchase updates hold " + owned.Length);
		if (purchaseUpdatesRequestSuccessfulEvent != null) purchaseUpdatesRequestSuccessfulEvent(owned);
	}
}
