/*
 * Moves the parent linearly from its position at Init to a target over a duration, in world or
 * local space.
 */
using UnityEngine;

namespace cocos2d
{
	public class MoveTo : cocos2d.Action
	{
		float _duration=1f;
		float _start_time;
		Vector3 _start;
		Vector3 _end;
		Transform _transform;

		bool flaglocal;
		
		public MoveTo(Vector3 position, float duration=1,bool flagloc=false)
		{
			_end=position;
			_duration=duration;
			flaglocal=flagloc;
		}
		
		public override void Init ()
		{
			_transform=parent.transform;
			_start_time=Time.time;

			// The start is captured in the same space that Update writes to.
			if(flaglocal)
			{
				_start = _transform.localPosition;
			}
			else
			{
				_start=_transform.position;
			}


			initialized=true;
		}
		
		public override void Update ()
		{
			if(!completed)
			{
				if(flaglocal)
				{
					// Lerp clamps its factor at 1, so once the duration has passed the position
					// equals _end exactly and the action ends; with a 2 s duration, after 1 s it
					// is halfway.
					_transform.localPosition=
						Vector3.Lerp(_start,_end,((Time.time-_start_time)/_duration));
					
					if(_transform.localPosition==_end)
					{
						EndAction();
					}
				}
				else
				{

					_transform.position=
						Vector3.Lerp(_start,_end,((Time.time-_start_time)/_duration));
					
					if(_transform.position==_end)
					{
						EndAction();
					}
				}
			}
		}
	}
}
