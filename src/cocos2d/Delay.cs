/*
 * Waits a number of seconds, measured from Init with Time.time, then ends; the default is 1
 * second.
 */
using UnityEngine;

namespace cocos2d
{
	public class Delay : cocos2d.Action 
	{
		float _duration;
		float _start_time;
		
		public Delay(float duration=1)
		{
			_duration=duration;
		}
		
		public override void Init ()
		{
			_start_time=Time.time;
			initialized=true;
		}

		public override void Update ()
		{
			if(!completed)
			{
				if(Time.time-_start_time>=_duration)
				{
					EndAction();
				}
			}
		}
	}
}
