/*
 * Queues cocos2d actions for a GameObject and plays them one at a time; each frame only the head
 * action is initialized if needed, updated, and dropped once complete.
 */
using UnityEngine;
using System.Collections.Generic; 
public class ActionManager : MonoBehaviour  
{
	List<cocos2d.Action> actions=new List<cocos2d.Action>();

	void Update () {

		UpdateActions();
	}

	protected void UpdateActions()
	{
		if(actions.Count>0)
		{
			cocos2d.Action action=actions[0];
			if(!action.IsInitialized())
				action.Init();

			action.Update();

			if(action.IsCompleted())
				actions.Remove(action);
		}
	}

	public int GetActionAmount()
	{
		return actions.Count;
	}

	public void AddAction(cocos2d.Action action)
	{
		actions.Add(action);
		// Actions read parent.transform in Init, so the parent must be set before the first Update
		// reaches them.
		action.parent=this;
	}

	public void ClearAllActions()
	{
		actions.Clear();
	}
	
}
