/*
 * Runs the in-app store panel. Enabling it hides the home button and, in the "Map" scene, turns
 * off the assigned GraphicRaycaster; disabling it restores both. Each Buy method passes a product
 * id from InappProducts to the InappManager on storemanager and then closes storegrid, while
 * RestorePurchases asks Soomla to restore transactions. OnMouseDown lets one script serve several
 * collider buttons by matching the GameObject's exact name.
 */
using UnityEngine;
public class StoreManager : MonoBehaviour
{
	public GameObject storegrid,storemanager;
	public GameObject homebtn;
	public bool flaghomebtn=true;
	public GameObject graphicsRayCaster;//dentist and other games

	void OnEnable(){//start not called so enable as well
		// With its GraphicRaycaster disabled, that canvas's UI gets no pointer events while the
		// store is open.
		if (Application.loadedLevelName == "Map" && graphicsRayCaster != null) {
			graphicsRayCaster.GetComponent<UnityEngine.UI.GraphicRaycaster>().enabled =false;
		}

		if (homebtn != null && flaghomebtn == true)
			homebtn.SetActive (false);
	}
	void OnDisable(){//start not called so enable as well
		if (Application.loadedLevelName == "Map" && graphicsRayCaster != null) {
			graphicsRayCaster.GetComponent<UnityEngine.UI.GraphicRaycaster>().enabled =true;
		}

		if (homebtn != null && flaghomebtn == true )
		homebtn.SetActive (true);
	}
	public void BuyRemoveAdds ()
	{
		print ("BuyRemoveAdds");
		// If BuyProduct throws, CloseGrid is skipped, so the grid stays open and only the message
		// is printed.
		try{
			storemanager.GetComponent<InappManager>().BuyProduct (InappProducts.REMOVEADD_PRODUCTID);
			CloseGrid();
		}catch(System.Exception ex){
			print("buying failed"+ex.Message);
		}
	}

	public void BuyFiveLevels ()
	{
		print ("BuyFiveLevels");
		try{
			storemanager.GetComponent<InappManager>().BuyProduct (InappProducts.FIVEMORELEVEL_PRODUCTID);
			CloseGrid();
		}catch(System.Exception ex){
			print("buying failed"+ex.Message);
		}
	}

	public void BuyFullVersion ()
	{
		print ("BuyFullVersion");
		try{
			storemanager.GetComponent<InappManager>().BuyProduct (InappProducts.FULLVERSION_PRODUCTID);
			CloseGrid();
		}catch(System.Exception ex){
			print("buying failed"+ex.Message);
		}
	}

	public void BuyDecorationsPack ()
	{
		print ("BuyDecorationsPack");
		try{
			storemanager.GetComponent<InappManager>().BuyProduct (InappProducts.DECORATIONS_PACK_ID);
			CloseGrid();
		}catch(System.Exception ex){
			print("buying failed"+ex.Message);
		}
	}



	public void RestorePurchases ()
	{
		print ("RestorePurchases");
		try{
			Soomla.Store.SoomlaStore.RestoreTransactions();
			CloseGrid();
		}catch(System.Exception ex){
			print("buying failed"+ex.Message);
		}
	}

	public void CloseGrid ()
	{ClickSound();
		print ("CloseGrid");
		storegrid.SetActive(false);
	}

	public void ShowGrid ()
	{ClickSound();
		print ("CloseGrid");
		storegrid.SetActive(true);
	}
	void ClickSound(){
		// GameObject.Find returns only active objects, so "shopbtnsound" must be active whenever
		// the grid opens or closes.
		GameObject.Find("shopbtnsound").GetComponent<AudioSource>().Play();
	}
	void OnMouseDown(){
		// Names must match exactly, and an object whose name matches none of these does nothing on
		// click.
		if(this.gameObject.name.Equals("Get Full Version_button")){
			BuyFullVersion ();
		}
		
		if(this.gameObject.name.Equals("Remove Ads_button")){
			BuyRemoveAdds ();
		}
		
		if(this.gameObject.name.Equals("Get All Levels_button")){
			BuyFiveLevels ();
		}
		
		if(this.gameObject.name.Equals("button_docoration pack")){
			BuyDecorationsPack ();
		}

		if(this.gameObject.name.Equals("close_button")){
			CloseGrid();
		}

		if(this.gameObject.name.Equals("restore purchases_button")){
			RestorePurchases();
		}
		if(this.gameObject.name.Equals("store button")){
			ShowGrid();
		}
	}

	void OnMouseUp(){
		
	}

}
