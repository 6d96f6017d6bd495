/*
 * Mirrors the parent horizontally by setting its local scale to (-1,1), or resets it to one. It
 * ends on the following Update.
 */
using UnityEngine;

namespace cocos2d
{
	public class FlipX : cocos2d.Action 
	{
		Transform _transform;
		bool flagflipX;

		public FlipX(bool flipx)
		{
			flagflipX=flipx;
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
				if(flagflipX)
				{
					_transform.localScale=new Vector2(-1,1);
				}
				else
				{
					_transform.localScale=Vector2.one;
				}

				completed=true;
			}
			else
			{
				EndAction();
			}
		}
	}
}
