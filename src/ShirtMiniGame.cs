/*
 * Drives a shirt-dressing mini game in which tabs switch between the shirt, pattern and sticker
 * lists, and tapping an item applies it to the shirt preview. Each item button's name is a 1-based
 * index into the matching sprite or prefab list. The button's child "lock" Image decides whether
 * the item is applied or the store panel opens instead. Spawned stickers are parented to
 * ShirtSelected and tracked in StickersList, which the recycle button and CloseShirtGrid act on.
 * CloseShirtGrid ends the game by showing the completion objects, placing the shirt for the
 * current level and making the face happy.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class ShirtMiniGame : MonoBehaviour {

	public List<Sprite> ShirtSprtList;
	public List<Sprite> PatternsSprtList;
	public List<GameObject> StickersPrefabList;
	public List<GameObject> Objects_toHide_List;
	public List<GameObject> btntoHighLightList;


	public GameObject ShirtSelected;
	public GameObject PatternSelected;
	public GameObject Shirtsscrollview,Patternsscrollview,Stickersscrollview;
	public GameObject FaceExpressionObj;
	public GameObject LevelCompleteParticle;
	public GameObject LevelCompleteObj;
	public GameObject homebtn;
	/// <summary>
	/// Holds every sticker spawned by ShowSticker; entries destroyed by RecyleBinBtn become null
	/// and are pruned in Update.
	/// </summary>
	public List<GameObject> StickersList=new List<GameObject>();
	public GameObject InappStore;
	public List<GameObject> LockList;

	void Start ()
	{

		// The home button stays hidden until CloseShirtGrid shows it at the end of the game.
		if(homebtn!=null)
		{
			homebtn.SetActive(false);
		}
	}
	void RemoveLocks()
	{
		foreach(GameObject s in LockList)
		{
			
			s.GetComponent<Image>().enabled=false;
		}
	}
	public void ShowShirt ()
	{
		GameObject btnPressed=EventSystem.current.currentSelectedGameObject;
		if(!btnPressed.transform.Find("lock").GetComponent<Image>().enabled)
		{
			// Button "1" maps to ShirtSprtList[0]; a non-numeric name makes int.Parse throw.
			ShirtSelected.GetComponent<Image>().sprite=ShirtSprtList[int.Parse(btnPressed.name)-1];
			GetComponent<AudioSource>().Play();

		}
		else
		{
			InappStore.SetActive(true);
			HideHomebtn();
		}


	}
	public void ShowPattern()
	{
		GameObject btnPressed=EventSystem.current.currentSelectedGameObject;
		if(!btnPressed.transform.Find("lock").GetComponent<Image>().enabled)
		{
			PatternSelected.GetComponent<Image>().sprite=PatternsSprtList[int.Parse(btnPressed.name)-1];
			PatternSelected.GetComponent<Image>().enabled=true;
			GetComponent<AudioSource>().Play();
		}
		else
		{
			InappStore.SetActive(true);
			HideHomebtn();
		}
	}
	public void ShowSticker()
	{
		GameObject btnPressed=EventSystem.current.currentSelectedGameObject;
		if(!btnPressed.transform.Find("lock").GetComponent<Image>().enabled)
		{
			GameObject selectedSticker=StickersPrefabList[int.Parse(btnPressed.name)-1];
			GameObject spawnedSticker=Instantiate(selectedSticker) as GameObject;
			// Parenting to the shirt makes the sticker move and scale with it, and a zero local
			// position places it at the shirt's centre.
			spawnedSticker.transform.parent=ShirtSelected.transform;
			spawnedSticker.GetComponent<RectTransform>().localPosition=Vector3.zero;
			spawnedSticker.GetComponent<RectTransform>().localScale=Vector3.one;
			StickersList.Add(spawnedSticker);
			GetComponent<AudioSource>().Play();


		}
		else
		{
			InappStore.SetActive(true);
			HideHomebtn();
		}
	}
	public void ShowShirtScrollView()
	{
		ShowHighLitedButton();
		Shirtsscrollview.SetActive(true);
		Patternsscrollview.SetActive(false);
		Stickersscrollview.SetActive(false);
		
		GetComponent<AudioSource>().Play();
	}
	public void ShowPatternsScrollView()
	{
		ShowHighLitedButton();
		Shirtsscrollview.SetActive(false);
		Patternsscrollview.SetActive(true);
		Stickersscrollview.SetActive(false);
		
		GetComponent<AudioSource>().Play();
	}
	public void ShowStickersScrollView()
	{
		ShowHighLitedButton();
		Shirtsscrollview.SetActive(false);
		Patternsscrollview.SetActive(false);
		Stickersscrollview.SetActive(true);
		
		GetComponent<AudioSource>().Play();
	}
	public void RecyleBinBtn()
	{
		// Updates the tab highlights, clears the pattern and destroys every sticker after 0.2
		// seconds; the destroyed entries are later dropped from the list by Update.
		ShowHighLitedButton();
		PatternSelected.GetComponent<Image>().enabled=false;
		foreach(GameObject sticker in StickersList)
		{
			Destroy(sticker,0.2f);
		}

		GetComponent<AudioSource>().Play();
	}
	public void CloseShirtGrid()
	{
		// On Level4 the home button goes to the corner, undoing HideHomebtn, which parks it at
		// 500,500 while the store is open.
		if(Application.loadedLevelName=="Level4")
		{
			homebtn.GetComponent<RectTransform>().anchoredPosition=new Vector2(-58f,-58f);
		}
		homebtn.SetActive(true);
		LevelCompleteObj.SetActive(true);
		LevelCompleteParticle.SetActive(true);
		ShirtSelected.GetComponent<RectTransform>().localScale=Vector3.one;
		// Shirt placement for the finished view depends on the level; other levels keep its
		// current local position.
		if(Application.loadedLevelName=="Level1")
		{
			ShirtSelected.GetComponent<RectTransform>().localPosition=new Vector3(-1f,-95f,0f);
		}
		if(Application.loadedLevelName=="Level4")
		{
			ShirtSelected.GetComponent<RectTransform>().localPosition=new Vector3(152f,-113f,0f);
		}

		foreach(GameObject g in Objects_toHide_List)
		{
			g.SetActive(false);
		}
		foreach(GameObject sticker in StickersList)
		{
			// Removes only the DragSticker component, so the stickers stay on the shirt but can no
			// longer be dragged.
			Destroy(sticker.GetComponent<DragSticker>(),0.2f);
		}

		FaceExpressionObj.GetComponent<CharacterExpressions>().ChangeExpression(CharacterExpressions.EXPRESSION.HAPPY,true);
		GetComponent<AudioSource>().Play();


	}

	/// <summary>
	/// Makes btntoHighLightList act as a radio group: the button whose name matches the pressed one
	/// gets its pressed sprite, and every other listed button gets its disabled sprite. It must be
	/// called while the event system's selected object is the tab button.
	/// </summary>
	void ShowHighLitedButton () 
	{
		GameObject btnPressed=EventSystem.current.currentSelectedGameObject;
		foreach(GameObject button in btntoHighLightList)
		{
			if(button.name.Equals(btnPressed.name))
			{
				btnPressed.GetComponent<Image>().sprite=btnPressed.GetComponent<Button>().spriteState.pressedSprite;
				
			}
			else{
				button.GetComponent<Image>().sprite=button.GetComponent<Button>().spriteState.disabledSprite;
			}
		}


	}
	void Update()
	{
		// Clears every lock each frame, so while this runs the items always count as unlocked and
		// the store branch is not taken.
		RemoveLocks();
		// Drops stickers destroyed by RecyleBinBtn so that later loops over StickersList skip
		// them.
		for(var i=0;i<StickersList.Count;i++)
		{
			GameObject stickeritem=StickersList[i];
			if(stickeritem==null)
			{
				StickersList.Remove(stickeritem);
			}
		}
	}
	void HideHomebtn()
	{
		if(Application.loadedLevelName=="Level4")
		{
			homebtn.GetComponent<RectTransform>().anchoredPosition=new Vector2(500,500);
		}
	}
	

}
