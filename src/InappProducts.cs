/*
 * Declares the catalog that InappManager passes to SoomlaStore.Initialize: four lifetime goods,
 * each bought through the market, and no currencies, currency packs or categories.
 */
using Soomla.Store;


public class InappProducts:IStoreAssets
{
	

	public static string  REMOVEADD_PRODUCTID="com.bridedex.kidsdoctor.removeads";      
	
	
	
	public static string  FULLVERSION_PRODUCTID="com.bridedex.kidsdoctor.unlockeverything";
	
	
	public static string  FIVEMORELEVEL_PRODUCTID="com.bridedex.kidsdoctor.unlocklevels";



	public static string  DECORATIONS_PACK_ID="com.bridedex.kidsdoctor.unlockdecorationpack";
	
	
	/// <summary>
	/// Item id and market product id are the same string, which lets InappManager query balances
	/// with these constants; as LifetimeVG items, each is owned once and kept, so a balance of 1
	/// means bought.
	/// </summary>
	public static VirtualGood NO_ADS =new LifetimeVG("No Ads","No More Ads!",REMOVEADD_PRODUCTID,new PurchaseWithMarket(REMOVEADD_PRODUCTID,1.99f)); 
	
	public static VirtualGood FIVEMORE_LEVELS=new LifetimeVG("GET 5 MORE LEVELS","GET 5 MORE LEVELS.",FIVEMORELEVEL_PRODUCTID,new PurchaseWithMarket(FIVEMORELEVEL_PRODUCTID,1.99));


	public static VirtualGood DECORATIONS_PACK=new LifetimeVG("GETDECORATIONSPACK","GET DECORATIONS PACK.",DECORATIONS_PACK_ID,new PurchaseWithMarket(DECORATIONS_PACK_ID,1.99));

	
	public static VirtualGood FULL_VERSION=new LifetimeVG("GETFULLVERSION","GET FUL VERSION AND NO MORE ADDS.",FULLVERSION_PRODUCTID,new PurchaseWithMarket(FULLVERSION_PRODUCTID,2.99));

	public InappProducts()
	{

	}
	
	public int GetVersion()
	{
		// Returns a fixed catalog version of 0.
		return 0;
	}
	
	
	
	public VirtualCurrency[] GetCurrencies()
	{
		return new VirtualCurrency[] { };
	}

	
	public VirtualGood[] GetGoods()
	{
		return new VirtualGood[] {NO_ADS,FULL_VERSION,FIVEMORE_LEVELS,DECORATIONS_PACK};
	}
	
	public VirtualCurrencyPack[] GetCurrencyPacks()
	{
		return new VirtualCurrencyPack[] { };
	}
	
	public VirtualCategory[] GetCategories()
	{
		return new VirtualCategory[] { };
	}
	
	
}
