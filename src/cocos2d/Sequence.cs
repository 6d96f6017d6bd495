/*
 * Runs child actions one after another on the parent. Each frame only the head child is
 * initialized, updated and, once complete, parked for reuse; the sequence ends on the frame after
 * the list empties.
 */
using UnityEngine;
using System.Collections.Generic;

namespace cocos2d
{
	public class Sequence : Action
	{
		List<Action> actions = new List<Action>();

		/// <summary>
		/// Holds finished children in completion order, so RestartAction can append them back.
		/// </summary>
		List<Action> actionsToRepeat= new List<Action>();
		
		public Sequence(params Action[ ] action_list)
		{
			for(int i=0;i<action_list.Length;i++)
			{
				actions.Add (action_list[i]);
			}
	
		}
		
		public override void Init ()
		{
			initialized=true;
		}

		public override void RestartAction()
		{
			completed=false;

			for(int i =0;i<actionsToRepeat.Count;i++)
			{
				Action a= actionsToRepeat[i];
				// Parked children go after any unfinished ones; after a full run this restores the
				// original order.
				actions.Add(a);
			}
			actionsToRepeat.Clear();

			foreach(Action a in actions)
			{
				a.RestartAction();
			}

			Debug.Log("Sequence restarted");
		}
		
		public override void Update ()
		{
			if(!completed)
			{
				if(actions.Count>0)
				{
					Action action = actions[0];
				
					if(!action.IsInitialized())
					{
						// Children take the sequence's parent at first use, since their Init reads
						// parent.transform.
						action.parent=parent;
						action.Init();
					}
					action.Update();

					if(action.IsCompleted())
					{
						actionsToRepeat.Add(action);
						actions.Remove(action);
					}
				}
				else
				{
					Debug.Log("Sequence completed");
					EndAction();
				}
			}

		}
		
	}
}
