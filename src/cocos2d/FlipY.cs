/*
 * Mirrors the parent vertically with local scale (1,-1), or resets it to one, and ends in the same
 * Update that applies it.
 */
using UnityEngine;

namespace cocos2d
{
	public class FlipY : cocos2d.Action 
	{
		bool flagflipY;
		Transform _transform;

		public FlipY(bool flipY)
		{
			flagflipY=flipY;
		}

		public override void Init ()
		{
			initialized=true;
			_transform=parent.transform;
		}

		public override void Update ()
		{
			if(!completed)
			{
				if(flagflipY)
				{
					// This overwrites any earlier scale, including a FlipX mirror.
					_transform.localScale=new Vector2(1,-1);
				}
				else
				{
					_transform.localScale=Vector2.one;
				}


				EndAction();
				Debug.Log("Flip Y completed............");
			}
		}
	}
}
