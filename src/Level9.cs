/*
 * Runs the scene's tooth-care stages from one component attached to many objects, and each handler
 * picks its branch by comparing this object's name (and often the other collider's name) against
 * fixed strings. The stages are tray dirt picking, brushing, tissue wiping, tooth matching inside
 * an x-ray minigame, black tooth removal and new tooth selection. Each stage counts its
 * completions in a static field shared by every instance. On reaching its threshold, a stage
 * resets its counter, greys out and freezes its tool and calls ShownextTool, which enables the
 * next tool and empties the progress bar.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Level9 : MonoBehaviour
{
	public GameObject picker;
	public GameObject particle;
	public GameObject brushbubble;
	private List<GameObject> bubbleList;
	/// <summary>
	/// Static, so every dirt object adds to one shared count. It returns to zero only when it
	/// reaches 3, so a partial count carries over to a reloaded scene.
	/// </summary>
	private static int dirtcount=0;
	/// <summary>
	/// Counts brush patches faded fully out; 3 ends brushing.
	/// </summary>
	private static int brushdircount=0;
	/// <summary>
	/// Counts teeth matched in the x-ray minigame; 8 ends it, and the home button works only while
	/// it is below 8.
	/// </summary>
	private static int teethcount=0;
	public GameObject tools;
	public GameObject xrayminigame;
	public GameObject plascollider;
	public GameObject blackteeth;
	public GameObject grid;
	public List<Sprite> NewTeethList;
	public GameObject teeth;
	public GameObject plastray;
	/// <summary>
	/// Counts new teeth chosen through ShowTeeth; 3 ends that stage.
	/// </summary>
	private static int toothcount=0;
	public GameObject bubblesparticle;
	public GameObject nexttool;

	void Start()
	{
		bubbleList=new List<GameObject>();
		// Forces a 2:3 portrait viewport (width/height about 0.667) whatever the device screen.
		Camera.main.aspect=2.0f/3.0f;
		AddMap.flaginterstitial=true;
	}
	void OnMouseDown()
	{
		// The running tween is removed before parking the minigame off-screen at x = -6.5, so it
		// can't slide the panel back. Re-enabling the broken tooth's collider lets the x-ray be
		// dropped on it again.
		if (this.gameObject.name.Equals("home_button") && teethcount< 8)
		{
			this.GetComponent<AudioSource>().Play();
			Destroy(xrayminigame.GetComponent<CCMoveTo>());
			xrayminigame.transform.position=new Vector3(-6.5f,0,0);
			xrayminigame.SetActive(false);
			tools.SetActive(true);
			GameObject.Find("character").transform.Find("brokentooth").transform.Find("broken teeth").GetComponent<BoxCollider2D>().enabled=true;
		}
		// Swaps to the empty box sprite and turns off its own collider, so the tissue is revealed
		// only once.
		if (this.gameObject.name.Equals("tissue box_filled"))
		{
			GetComponent<Animator>().enabled=false;
			GetComponent<BoxCollider2D>().enabled=false;
			GetComponent<SpriteRenderer>().enabled=false;
			transform.Find("tissueboxempty").GetComponent<SpriteRenderer>().enabled=true;
			GameObject.Find("tools").transform.Find("tissue").GetComponent<SpriteRenderer>().enabled=true;

			GameObject.Find("tools").transform.Find("tissue").GetComponent<BoxCollider2D>().enabled=true;
		}
		// The four choices map to NewTeethList indices 0 to 3, so the list needs at least four
		// sprites.
		if (this.gameObject.name.Equals("new teeth_upper_pointy"))
		{
			ShowTeeth(0);
		}
		if (this.gameObject.name.Equals("new teeth_upper_gold"))
		{
			ShowTeeth(1);
		}
		if (this.gameObject.name.Equals("new teeth_upper_silver"))
		{
			ShowTeeth(2);
		}
		if (this.gameObject.name.Equals("new teeth_upper_normal"))
		{
			ShowTeeth(3);
		}
		if (this.gameObject.name.Equals("p1"))
		{
			GetComponent<BoxCollider2D>().enabled=false;
			GetComponent<AudioSource>().Play();
			Vector3 toothPos=blackteeth.transform.localPosition;
			blackteeth.gameObject.AddComponent<CCMoveTo>().create(new Vector3(toothPos.x,toothPos.y+1,0),1,true);
			Destroy(blackteeth,1);
			Invoke("ShowGrid",1);
		}
		if (this.gameObject.name.Equals("p2"))
		{
			GetComponent<BoxCollider2D>().enabled=false;
			GetComponent<AudioSource>().Play();
			Vector3 toothPos=blackteeth.transform.localPosition;
			blackteeth.gameObject.AddComponent<CCMoveTo>().create(new Vector3(toothPos.x,toothPos.y-1,0),1,true);
			Destroy(blackteeth,1);
			Invoke("ShowGrid",1);
		}
		if (this.gameObject.name.Equals("p3"))
		{
			GetComponent<BoxCollider2D>().enabled=false;
			GetComponent<AudioSource>().Play();
			Vector3 toothPos=blackteeth.transform.localPosition;
			blackteeth.gameObject.AddComponent<CCMoveTo>().create(new Vector3(toothPos.x,toothPos.y-1,0),1,true);
			Destroy(blackteeth,1);
			Invoke("ShowGrid",1);
		}
	}
	/// <summary>
	/// Leaving a surface mutes the sound instead of stopping it; the matching enter handler plays
	/// it again and sets the volume back to 1.
	/// </summary>
	void OnTriggerExit2D(Collider2D col)
	{
		
		if (this.gameObject.name.Equals("brushteethdirt") && col.gameObject.name.Equals("brushcollider"))
		{

			// The brush's sound source sits on the collider's grandparent, the dragged brush root.
			col.transform.parent.parent.GetComponent<AudioSource>().volume=0;
			bubblesparticle.SetActive(false);
		}
		if (this.gameObject.name.Equals("tissue_cream_a") && col.gameObject.name.Equals("tissue"))
		{
			// Only reacts while this cream is still visible (alpha above 0).
			if (this.GetComponent<SpriteRenderer>().color.a>0)
			{
				col.GetComponent<AudioSource>().volume=0;
			}
		}
		if (this.gameObject.name.Equals("tissue_cream_b") && col.gameObject.name.Equals("tissue"))
		{
			if (this.GetComponent<SpriteRenderer>().color.a>0)
			{
				col.GetComponent<AudioSource>().volume=0;
			}
		}
	}
	void OnTriggerEnter2D(Collider2D col)
	{
		if (this.gameObject.name.Equals("tissue_cream_a") && col.gameObject.name.Equals("tissue"))
		{
			if (this.GetComponent<SpriteRenderer>().color.a>0)
			{
				col.GetComponent<AudioSource>().Play();
				col.GetComponent<AudioSource>().volume=1;
				print (col.gameObject.name);
			}
		}
		if (this.gameObject.name.Equals("tissue_cream_b") && col.gameObject.name.Equals("tissue"))
		{
			if (this.GetComponent<SpriteRenderer>().color.a>0)
			{
				col.GetComponent<AudioSource>().Play();
				col.GetComponent<AudioSource>().volume=1;
				print (col.gameObject.name);
			}
		}
		// Fires only while the collider's parent sprite is shown. The dirt moves onto the picker
		// sprite, the tray slides to x = -2 over 0.5 s with its dirt hidden, and this dirt object
		// is destroyed.
		if (this.gameObject.name.Equals("dirt") && col.gameObject.name.Equals("pickercollider") && col.transform.parent.GetComponent<SpriteRenderer>().enabled)
		{
			col.transform.parent.GetComponent<SpriteRenderer>().enabled=false;

			picker.GetComponent<SpriteRenderer>().enabled=true;
			picker.GetComponent<AudioSource>().Play();
			Destroy(GameObject.Find("fruite_tray").GetComponent<CCMoveTo>());
			GameObject.Find("fruite_tray").AddComponent<CCMoveTo>().create(new Vector3(-2,2.6f,0),0.5f,false);
			GameObject.Find("fruite_tray").transform.Find("traydirt").GetComponent<SpriteRenderer>().enabled=false;
			Destroy(gameObject,0);
			print ("removing dirt..");
		}
		// Requires the picker's child of the same name to be visible, meaning it carries dirt.
		// Dropping the dirt restores the plain picker sprite and slides the tray back to x =
		// -4.88.
		if (this.gameObject.name.Equals("traydirt") && col.gameObject.name.Equals("picker") && col.transform.Find("picker").GetComponent<SpriteRenderer>().enabled)
		{
			col.GetComponent<SpriteRenderer>().enabled=true;
			col.transform.Find(col.gameObject.name).GetComponent<SpriteRenderer>().enabled=false;
			gameObject.GetComponent<SpriteRenderer>().enabled=false;
			picker.GetComponent<AudioSource>().Play();
			Destroy(GameObject.Find("fruite_tray").GetComponent<CCMoveTo>());
			GameObject.Find("fruite_tray").AddComponent<CCMoveTo>().create(new Vector3(-4.88f,2.6f,0),0.5f,false);
			GameObject.Find("fruite_tray").transform.Find("traydirt").GetComponent<SpriteRenderer>().enabled=true;
			dirtcount++;
			// After three drops, the picker's drag is removed, it is parked at (-2.29, -3.68) and
			// greyed out as used.
			if (dirtcount>=3)
			{
				dirtcount=0;
				col.GetComponent<DragScript>().isarrowshowing=false;
				col.GetComponent<DragScript>().isArrowShowing();
				Destroy(col.GetComponent<DragScript>());
				col.transform.localPosition=new Vector2(-2.29f,-3.68f);
				col.GetComponent<SpriteRenderer>().color=Color.gray;
				ShownextTool();
			}
		}
		// Each entry cuts alpha by 0.05 and grows the bar's y-scale by 0.0165. A patch fades in
		// about 20 strokes, so three patches give about 60 × 0.0165 = 0.99, nearly a full bar.
		if (this.gameObject.name.Equals("brushteethdirt") && col.gameObject.name.Equals("brushcollider"))
		{


			bubblesparticle.SetActive(true);
			col.transform.parent.parent.GetComponent<AudioSource>().Play();
			col.transform.parent.parent.GetComponent<AudioSource>().volume=1;
			// RGB is reset to white on each stroke; only alpha carries progress.
			GetComponent<SpriteRenderer>().color=new Color (1.0f,1.0f,1.0f,this.GetComponent<SpriteRenderer>().color.a-0.05f);

			GameObject barfill=GameObject.Find("barbg").transform.Find("barfill").gameObject;
			//fullbar=1 emptybar=0
			barfill.transform.localScale=new Vector2(1f,barfill.transform.localScale.y+0.0165f);

			// The collider is disabled once faded so later strokes don't count this patch twice.
			if (GetComponent<SpriteRenderer>().color.a<=0)
			{
				col.transform.parent.parent.GetComponent<AudioSource>().volume=0;
				GetComponent<BoxCollider2D>().enabled=false;
				Instantiate(particle,transform.position,Quaternion.identity);
				foreach (GameObject obj in bubbleList)
				{
					obj.AddComponent<CCScaleTo>().create(Vector3.zero,1f);
					Destroy(obj,1f);
				}
				brushdircount++;
				// After the third patch, the brush swaps to its greyed parent sprite, loses
				// DragScript, is parked at (-1.04, -3.22) and the bar is hidden.
				if(brushdircount>=3)
				{
					brushdircount=0;
					bubblesparticle.SetActive(false);
					col.transform.parent.GetComponent<SpriteRenderer>().enabled=true;
					col.transform.parent.parent.GetComponent<SpriteRenderer>().enabled=false;
					Destroy(col.transform.parent.parent.GetComponent<DragScript>());
					col.transform.parent.GetComponent<SpriteRenderer>().color=Color.gray;
					col.transform.parent.parent.GetComponent<AudioSource>().volume=0;
					col.transform.parent.parent.transform.localPosition=new Vector2(-1.04f,-3.22f);
					ShownextTool();
					ShowBar(false);
				}
			}
		}
		// A slot and its draggable tooth share a name, so any same-name contact is a match. The
		// slot's collider goes off to stop double counting, and the tooth's parent is frozen,
		// snapped to the slot's position and scaled to it instantly (duration 0).
		if (this.gameObject.name.Equals(col.gameObject.name))
		{
			print("mactching teeth");
			GetComponent<AudioSource>().Play();
			GetComponent<BoxCollider2D>().enabled=false;
			Destroy(col.gameObject.transform.parent.GetComponent<DragScript>());
			col.gameObject.transform.parent.gameObject.AddComponent<CCScaleTo>().create(transform.localScale,0);
			col.gameObject.transform.parent.position=transform.position;
			teethcount++;
			print(teethcount);
			// The eighth match shows a particle for 2 s and calls changeScene after the same 2 s.
			if (teethcount>=8)
			{
				teethcount=0;
				Destroy(GameObject.Instantiate(particle,new Vector2(0,1),Quaternion.identity),2);
				Invoke("changeScene",2);
			}

		}
		// Opens the minigame by tweening it to the origin in 0.5 s. The collider is disabled so a
		// second drop doesn't restart it, the x-ray is parked at (1.86, -3.67) and the other tools
		// are hidden until home or completion.
		if (this.gameObject.name.Equals("broken teeth") && col.gameObject.name.Equals("xray"))
		{
			xrayminigame.SetActive(true);
			GetComponent<BoxCollider2D>().enabled=false;
			Destroy(xrayminigame.GetComponent<CCMoveTo>());
			xrayminigame.gameObject.AddComponent<CCMoveTo>().create(Vector3.zero,0.5f,false);
			col.transform.localPosition=new Vector2(1.86f,-3.67f);
			tools.SetActive(false);
		}
		// The remover tool is consumed here. Its drag is removed and its sprite hidden, the hand
		// and plas sprites appear, and plascollider is switched on.
		if (this.gameObject.name.Equals("blackteeth") && col.gameObject.name.Equals("teeth remover_panel"))
		{
			print("appplying plas...");
			GetComponent<AudioSource>().Play();
			transform.Find("arrow").GetComponent<SpriteRenderer>().enabled=false;
			transform.Find("hand").GetComponent<SpriteRenderer>().enabled=true;
			GetComponent<BoxCollider2D>().enabled=false;
			Destroy(col.GetComponent<DragScript>());
			transform.Find("plas").GetComponent<SpriteRenderer>().enabled=true;
			plascollider.SetActive(true);
			col.GetComponent<SpriteRenderer>().enabled=false;
		}
	}
	/// <summary>
	/// No scene is loaded. The broken tooth sprite is replaced by the repaired one, the minigame
	/// (still active, so GameObject.Find can reach it) is hidden, and the x-ray tool is frozen and
	/// greyed.
	/// </summary>
	void changeScene()
	{

		tools.SetActive(true);
		GameObject.Find("character").transform.Find("brokentooth").transform.Find("broken teeth_repaired").GetComponent<SpriteRenderer>().enabled=true;
		GameObject.Find("character").transform.Find("brokentooth").transform.Find("broken teeth").GetComponent<SpriteRenderer>().enabled=false;
		GameObject.Find("xrayminigame").SetActive(false);
		Destroy(GameObject.Find("tools").transform.Find("xray").GetComponent<DragScript>());
		GameObject.Find("tools").transform.Find("xray").GetComponent<SpriteRenderer>().color=Color.gray;
		ShownextTool();
	}
	/// <summary>
	/// Called by name through Invoke, so renaming it silently breaks the p1–p3 buttons.
	/// </summary>
	void ShowGrid()
	{
		grid.SetActive(true);
	}
	void ShowTrayPlas()
	{
		plastray.GetComponent<SpriteRenderer>().enabled=true;
		plastray.AddComponent<DragScript>();
		plastray.transform.localPosition=new Vector2(0.25f,-3.72f);
	}
	/// <summary>
	/// Hides the tapped button's grandparent, the choice panel, before showing the chosen sprite
	/// and putting the tray back in reach.
	/// </summary>
	void ShowTeeth(int i)
	{
		GameObject.Find("teethselectsound").GetComponent<AudioSource>().Play();
		transform.parent.parent.gameObject.SetActive(false);
		teeth.GetComponent<SpriteRenderer>().sprite=NewTeethList[i];
		teeth.SetActive(true);
		ShowTrayPlas();
		toothcount++;
		if (toothcount>=3)
		{
			toothcount=0;
			Destroy(plastray.GetComponent<DragScript>());
			plastray.GetComponent<SpriteRenderer>().color=Color.gray;
			ShownextTool();
		}
	}
	/// <summary>
	/// The chained assignment sets the Animator's enabled to true, then the collider's. A y-scale
	/// of 0 empties the bar for the next stage.
	/// </summary>
	void ShownextTool()
	{
		nexttool.GetComponent<BoxCollider2D>().enabled=nexttool.GetComponent<Animator>().enabled=true;
		GameObject barfill=GameObject.Find("barbg").transform.Find("barfill").gameObject;
		//fullbar=1 emptybar=0
		barfill.transform.localScale=new Vector3(1,0,1);
	}
	/// <summary>
	/// Background and fill are toggled together so the bar never shows half drawn.
	/// </summary>
	void ShowBar(bool v)
	{
		GameObject.Find("barbg").GetComponent<SpriteRenderer>().enabled=v;
		GameObject.Find("barbg").transform.Find("barfill").GetComponent<SpriteRenderer>().enabled=v;
	}
}
