// Stand-in for the Soomla Store billing plug-in (Soomla.Store). Nothing is ever paid here: a buy
// raises purchase started, then cancelled. A balance is 0 unless a test's own call sets one.
using System.Collections.Generic;

namespace Soomla.Store
{
	public interface IStoreAssets
	{
		int GetVersion();
		VirtualCurrency[] GetCurrencies();
		VirtualGood[] GetGoods();
		VirtualCurrencyPack[] GetCurrencyPacks();
		VirtualCategory[] GetCategories();
	}

	public abstract class PurchaseType { }

	public class PurchaseWithMarket : PurchaseType
	{
		public string ProductId;
		public double Price;
		public PurchaseWithMarket(string productId, double price) { ProductId = productId; Price = price; }
	}

	public abstract class VirtualItem
	{
		public string Name, Description, ItemId;
		protected VirtualItem(string name, string description, string itemId) { Name = name; Description = description; ItemId = itemId; }
	}

	public abstract class PurchasableVirtualItem : VirtualItem
	{
		public PurchaseType PurchaseType;
		protected PurchasableVirtualItem(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId) { PurchaseType = purchaseType; }
	}

	public abstract class VirtualGood : PurchasableVirtualItem
	{
		protected VirtualGood(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType) { }
	}

	public class LifetimeVG : VirtualGood
	{
		public LifetimeVG(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType) { }
	}

	public class VirtualCurrency { }
	public class VirtualCurrencyPack { }
	public class VirtualCategory { }

	public class VirtualItemNotFoundException : System.Exception
	{
		public VirtualItemNotFoundException(string itemId) : base("Virtual item was not found: " + itemId) { }
	}

	public static class StoreEvents
	{
		public delegate void Action();
		public static event Action OnSoomlaStoreInitialized;
		public static event System.Action<PurchasableVirtualItem, string> OnItemPurchased;
		public static event System.Action<PurchasableVirtualItem> OnMarketPurchaseStarted;
		public static event System.Action<PurchasableVirtualItem> OnMarketPurchaseCancelled;

		internal static void Initialized() => OnSoomlaStoreInitialized?.Invoke();
		internal static void Started(PurchasableVirtualItem item) => OnMarketPurchaseStarted?.Invoke(item);
		internal static void Cancelled(PurchasableVirtualItem item) => OnMarketPurchaseCancelled?.Invoke(item);
		/// <summary>Drops every handler (a test's reset).</summary>
		public static void Reset() { OnSoomlaStoreInitialized = null; OnItemPurchased = null; OnMarketPurchaseStarted = null; OnMarketPurchaseCancelled = null; }
	}

	public static class SoomlaStore
	{
		internal static Dictionary<string, VirtualGood> goods = new Dictionary<string, VirtualGood>();
		/// <summary>How often the store was asked to restore the purchases.</summary>
		public static int RestoreRequests { get; private set; }

		public static bool Initialize(IStoreAssets assets)
		{
			goods.Clear();
			foreach (VirtualGood g in assets.GetGoods()) goods[g.ItemId] = g;
			StoreEvents.Initialized();
			return true;
		}
		/// <summary>Asks the store; nothing was ever bought here, so nothing comes back.</summary>
		public static void RestoreTransactions() => RestoreRequests++;
		/// <summary>
		/// The body is empty in this stub, while in Soomla this stops the billing service that was
		/// started in the background.
		/// </summary>
		public static void StopIabServiceInBg() { }
		public static void Reset() { goods.Clear(); RestoreRequests = 0; StoreInventory.balances.Clear(); StoreEvents.Reset(); }
	}

	public static class StoreInventory
	{
		internal static Dictionary<string, int> balances = new Dictionary<string, int>();

		public static void BuyItem(string itemId)
		{
			if (!SoomlaStore.goods.TryGetValue(itemId, out VirtualGood good)) throw new VirtualItemNotFoundException(itemId);
			StoreEvents.Started(good);
			// OnItemPurchased is never raised here, so a buy never changes a balance.
			StoreEvents.Cancelled(good);
		}
		public static int GetItemBalance(string itemId) => balances.TryGetValue(itemId, out int b) ? b : 0;
		/// <summary>Only a test calls this, to show what a paid good unlocks.</summary>
		public static void SetBalanceForTest(string itemId, int balance) => balances[itemId] = balance;
	}
}
