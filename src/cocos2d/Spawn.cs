/*
 * Runs all child actions in parallel. Each frame every unfinished child is initialized if needed
 * and updated, completed ones are parked, and the spawn ends in the same frame the last one
 * finishes.
 */
using UnityEngine;
using System.Collections.Generic;

namespace cocos2d
{
	public class Spawn : cocos2d.Action
	{
		List<Action> actions = new List<Action>();

		/// <summary>
		/// Finished children are parked here so RestartAction can run them again.
		/// </summary>
		List<Action> actionsToRepeat= new List<Action>();
		
		public Spawn(params Action[ ] action_list)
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
			// Unfinished children keep their place ahead of the parked ones, and all of them are
			// then restarted.
			actions.AddRange(actionsToRepeat);
			actionsToRepeat.Clear();

			foreach(Action a in actions)
			{
				a.RestartAction();
			}
		}
		
		public override void Update ()
		{
			if(!completed)
			{

				// Completed children are gathered here and removed after the loop, because
				// removing from actions while enumerating it would throw.
				List<Action> compActions=new List<Action>();
				foreach(Action a in actions)
				{
					if(!a.IsInitialized())
					{
						a.parent=parent;
						a.Init();
					}

					a.Update();

					if(a.IsCompleted())
					{
						compActions.Add(a);
					}
				}

				foreach(Action a in compActions)
				{
					actionsToRepeat.Add(a);
					actions.Remove(a);
				}

					if(actions.Count==0)
					{
						Debug.Log("Parallel completed");
						EndAction();
					}
			}
		}
	}
}
