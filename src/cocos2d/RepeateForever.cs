/*
 * Runs one wrapped action over and over, restarting it each time it completes; nothing here marks
 * the wrapper itself completed.
 */
using UnityEngine;

namespace cocos2d
{
	public class RepeateForever : cocos2d.Action
	{
		Action _actionToRepeat;
		
		public RepeateForever(Action action)
		{
			_actionToRepeat=action;
		}
		
		public override void Update ()
		{
			if(!completed)
			{
				if(!_actionToRepeat.IsInitialized())
				{
					_actionToRepeat.Init();
				}
				
				_actionToRepeat.Update();
								
				if(_actionToRepeat.IsCompleted())
				{
					Debug.Log("action in repeateforever completed................");
					_actionToRepeat.RestartAction();
				}
			}
		}
		
		public override void Init ()
		{
			initialized=true;
			// The child's Init reads parent, so it must be set before the child's first Update.
			_actionToRepeat.parent=parent;
		}		
	}
}
