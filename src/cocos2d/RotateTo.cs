/*
 * Rotates the parent from its rotation at Init to a target Euler rotation over a duration.
 */
using UnityEngine;

namespace cocos2d
{
	public class RotateTo : Action 
	{
		float _duration=1;
		float _start_time;
		Quaternion _start;
		Quaternion _end;		
		Transform _transform;
		
		public RotateTo(Vector3 rotation, float duration=1)
		{	
		    _end = Quaternion.Euler(rotation.x,rotation.y,rotation.z);
			_duration=duration;
		}
		
		public override void Init ()
		{			
			_transform=parent.transform;
			_start_time=Time.time;
			_start=_transform.rotation;
			initialized=true;
		}

		public override void RestartAction()
		{
			// Only the clock resets; _start stays the Init rotation, so each repeat swings from
			// that same start.
			_start_time=Time.time;
			completed=false;
		}

		public override void Update ()
		{
			if(!completed)
			{
				// Quaternion.Lerp clamps the factor, so after the duration the rotation reaches
				// _end and the action ends.
				_transform.rotation=
					Quaternion.Lerp(_start,_end,((Time.time-_start_time)/_duration));
				
				if(_transform.rotation == _end)
				{
					EndAction();
				}
			}
		}
	}
}
