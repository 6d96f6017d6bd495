/*
 * Sells the in-app products and applies what they unlock, using the Soomla store on Android only.
 * Start attaches the purchase handlers and initializes the store with the InappProducts catalog.
 * BuyProduct starts a purchase and the market flow shows a preloader; onitemPurchased then maps
 * the product id to grant methods that write PlayerPrefs flags and refresh the level selection or
 * the ad banner. Update also polls each product's owned balance every frame and reapplies the same
 * grants, so ownership the store already holds takes effect without a purchase event.
 */
using UnityEngine;
using Soomla.Store;


public class InappManager : MonoBehaviour {

	private int noads ;

	private int unlockLevels;

	private int unlockEverything;

	private string ProductPurchasedId=string.Empty;

	public GameObject scenemanager;

	/// <summary>
	/// Must hold an AdGo component, because REMOVEADDS reads it with no null check.
	/// </summary>
	public GameObject test;


	void OnAwake()
	{

		DontDestroyOnLoad(gameObject);
	}

	void Start () {
		if (Application.platform == RuntimePlatform.Android) 
		{
			StoreEvents.OnSoomlaStoreInitialized +=new StoreEvents.Action(onSoomlaStoreInitialize);
			StoreEvents.OnItemPurchased +=new System.Action<PurchasableVirtualItem, string>(onitemPurchased);
			StoreEvents.OnMarketPurchaseStarted +=new System.Action<PurchasableVirtualItem>(onMarketPurchasestarted);
			StoreEvents.OnMarketPurchaseCancelled += new System.Action<PurchasableVirtualItem>(onPurchaseCancelled);
			// Handlers are attached before Initialize so the first store events already reach
			// them.
			SoomlaStore.Initialize(new InappProducts());
		}
	}








	public void onSoomlaStoreInitialize()
	{

	}


	public void onitemPurchased(PurchasableVirtualItem pvi,string productid)
  
	{
		print ("onitemPurchased................");
		print (productid);
		if(Application.platform == RuntimePlatform.Android)
		{
			if(productid==InappProducts.REMOVEADD_PRODUCTID)
			{
				REMOVEADDS ();
				print("removad pur......");

			}
			if(productid==InappProducts.FIVEMORELEVEL_PRODUCTID)
			{

				UNLOCKFIVELEVELS();
				print("five levels purchased....");
			}
			// The full version grants levels, ad removal and decorations together.
			if(productid==InappProducts.FULLVERSION_PRODUCTID)
			{
				UNLOCKFIVELEVELS();
				REMOVEADDS();
				UNLOCK_DECORATIONS();
			}


			if(productid==InappProducts.DECORATIONS_PACK_ID)
			{
				UNLOCK_DECORATIONS();
			}
		}
		MNP.HidePreloader();
	}

	public void onMarketPurchasestarted(PurchasableVirtualItem pvi)
	{
		MNP.ShowPreloader ("Processing", "Please Wait...");

		Debug.Log ("onMarketPurchasestarted...from inapp manager........");
	}


	public void onPurchaseCancelled(PurchasableVirtualItem pvi)
	{
		MNP.HidePreloader ();
		print ("PurchaseCancelled..........");
	}
	// Update is called once per frame
	void Update () {
		if (Application.platform == RuntimePlatform.Android) 
		{
		// GetInt returns 0 for a missing key, so this level unlock is reapplied only until 5 has
		// been stored.
		if(StoreInventory.GetItemBalance(InappProducts.FIVEMORELEVEL_PRODUCTID)>=1&&PlayerPrefs.GetInt("kiddoctorLevel")<=0)
		    {
				UNLOCKFIVELEVELS();
		
			}
		if(StoreInventory.GetItemBalance(InappProducts.REMOVEADD_PRODUCTID)>=1)
		{
			REMOVEADDS();
			print("ad remove from update...");
			
		  } 

		    if(StoreInventory.GetItemBalance(InappProducts.FULLVERSION_PRODUCTID)>=1){
			print("full version from update...");

			UNLOCKFIVELEVELS ();
			REMOVEADDS ();
			UNLOCK_DECORATIONS();
		}




			if(StoreInventory.GetItemBalance(InappProducts.DECORATIONS_PACK_ID)>=1){
				UNLOCK_DECORATIONS();
				print ("decoration pack .......");
				
			}
}
	}

	/// <summary>
	/// The outcome arrives later through onitemPurchased or onPurchaseCancelled.
	/// </summary>
	public void BuyProduct(string productid)
	{
		StoreInventory.BuyItem (productid);

		ProductPurchasedId=productid;
	}


	void OnDestroy()
	{
		if (Application.platform == RuntimePlatform.Android) 
		{
			SoomlaStore.StopIabServiceInBg();
		
		}
		}

	private void  UNLOCKFIVELEVELS(){ 

	
		PlayerPrefs.SetInt ("kiddoctorLevel",5);
		PlayerPrefs.Save ();


		if(scenemanager!=null)
		{
		scenemanager.GetComponent<SelectionScene>().UnLockLevels();
		}
	}

	private void REMOVEADDS()
	{

		test.GetComponent<AdGo> ().HideBanner ();



		PlayerPrefs.SetInt ("NoaddskidDoctor",1);
		PlayerPrefs.Save ();


        print("on adds in app Purchased.......");
        System.Diagnostics.StackTrace stackTrace = new System.Diagnostics.StackTrace();
        
        // Frame 1 is the caller, so the log shows whether Update or onitemPurchased removed the
        // ads.
        print(stackTrace.GetFrame(1).GetMethod().Name);
    }




	private void  UNLOCK_DECORATIONS(){ 
		
		
		PlayerPrefs.SetInt ("kidDoctorunlockdecorations",1);
		PlayerPrefs.Save ();




		print ("************ UNLOCK_DECORATIONS Purchased **********");
		
	}


}
