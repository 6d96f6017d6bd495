/*
 * Toggles the parent's SpriteRenderer on and off for a set time, then ends.
 */
using UnityEngine;

namespace cocos2d
{
	public class Blink : cocos2d.Action 
	{
		float _duration;
		float _time;
		float _fmod;
		int _timesblink;
		Transform _transform;
		
		public Blink(float duration, int blinks)
		{
			_duration=duration;
			_timesblink=blinks;
			// Toggle period: for example, 1 s and 5 blinks gives 0.1 s, so there are ten toggles,
			// or five off-on cycles.
			_fmod=duration/(_timesblink*2);
		}

		public override void Init ()
		{
			initialized=true;
			_transform=parent.transform;
		}

		public override void RestartAction()
		{
			_time=0;
			completed=false;
		}

		public override void Update ()
		{
			if(!completed)
			{
				if(_time<_duration) //if blink not completed
				{
					_time+=Time.deltaTime;
			
					float remainder=_time%_fmod;
				
					// True on the first frame after _time crosses a multiple of _fmod, so there is
					// one toggle per period.
					if(remainder<Time.deltaTime)
					{
						_transform.gameObject.GetComponent<SpriteRenderer>().enabled= !(_transform.gameObject.GetComponent<SpriteRenderer>().enabled);		
					}
				}
				else
				{
					EndAction();
					Debug.Log("blink action Completed here...........");
				}
			}
		}
	}
}
