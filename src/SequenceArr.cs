/*
 * Hides each listed object at zero scale and sends it PlayAction with a delay of 0.5 + 0.5 ×
 * index; index 2 waits 1.5 s.
 */
using UnityEngine;
using System.Collections.Generic;
using cocos2d;

public class SequenceArr : ActionManager {
	
	public List<GameObject> SequenceList;

	void Start () {
		for (int i=0; i<SequenceList.Count; i++) {
			GameObject item = SequenceList [i]; 
			item.transform.localScale = Vector3.zero;
			item.SendMessage ("PlayAction",i*0.5f+0.5f);		
		}

	}
	
	void Update () {
		
	}
}
