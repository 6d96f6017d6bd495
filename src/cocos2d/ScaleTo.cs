/*
 * Scales the parent from its local scale at Init to a target over a duration.
 */
using UnityEngine;

namespace cocos2d
{
	public class ScaleTo : Action 
	{
		float _duration=1;
		float _start_time;
		Vector3 _start;
		Vector3 _end;		
		Transform _transform;
		
		public ScaleTo(Vector3 size, float duration=1)
		{
			_end=size;
			_duration=duration;
		}

		public override void Init ()
		{			
			_transform=parent.transform;
			_start_time=Time.time;
			_start=_transform.localScale;
			initialized=true;
		}
		
		public override void Update ()
		{
			if(!completed)
			{
				// Lerp clamps at 1, so after the duration the scale equals _end exactly; going
				// from 1 to 3 over 2 s, the scale is 2 after 1 s.
				_transform.localScale=
					Vector3.Lerp(_start,_end,((Time.time-_start_time)/_duration));
				
				if(_transform.localScale == _end)
				{
					EndAction();
				}
			}
		}
	}
}
