// Stand-in for the Unibill plug-in's Unibiller: the inventory from Resources, and purchases that are never paid.
using System;
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

public static class Unibiller
{
	public static event Action<UnibillState> onBillerReady;
	public static event Action<bool> onTransactionsRestored;
	public static event Action<PurchasableItem> onPurchaseCancelled;
	public static event Action<PurchasableItem> onPurchaseFailed;
	public static event Action<PurchasableItem> onPurchaseComplete;

	public static PurchasableItem[] AllPurchasableItems { get; private set; } = new PurchasableItem[0];

	private static readonly Dictionary<string, int> purchaseCounts = new Dictionary<string, int>();

	/// <summary>
	/// Reads the items of Resources/unibillInventory.json in file order, then reports ready.
	/// </summary>
	public static void Initialise()
	{
		TextAsset inventory = Resources.Load("unibillInventory.json") as TextAsset;
		if (inventory == null)
		{
			AllPurchasableItems = new PurchasableItem[0];
			RaiseReady(UnibillState.CRITICAL_ERROR);
			return;
		}
		List<PurchasableItem> items = new List<PurchasableItem>();
		using (JsonDocument doc = JsonDocument.Parse(inventory.text))
		{
			foreach (JsonElement item in doc.RootElement.GetProperty("purchasableItems").EnumerateArray())
			{
				items.Add(new PurchasableItem(item.GetProperty("id").GetString(), item.GetProperty("name").GetString()));
			}
		}
		AllPurchasableItems = items.ToArray();
		RaiseReady(UnibillState.SUCCESS);
	}

	/// <summary>There is no store to pay at, so every purchase fails.</summary>
	public static void initiatePurchase(PurchasableItem item)
	{
		Debug.Log("Unibiller: no store, purchase of " + item.Id + " not paid");
		foreach (Action<PurchasableItem> handler in LiveHandlers.Of(onPurchaseFailed))
		{
			handler(item);
		}
	}

	public static int GetPurchaseCount(PurchasableItem item)
	{
		int count;
		return purchaseCounts.TryGetValue(item.Id, out count) ? count : 0;
	}

	/// <summary>
	/// For tests only: completes a purchase of item as if it had been paid.
	/// </summary>
	public static void CompletePurchaseForTest(PurchasableItem item)
	{
		purchaseCounts[item.Id] = GetPurchaseCount(item) + 1;
		foreach (Action<PurchasableItem> handler in LiveHandlers.Of(onPurchaseComplete))
		{
			handler(item);
		}
	}

	private static void RaiseReady(UnibillState state)
	{
		foreach (Action<UnibillState> handler in LiveHandlers.Of(onBillerReady))
		{
			handler(state);
		}
	}
}
