/*
 * An action that sends a named message to its parent's GameObject on its first Update; a later
 * Update ends the action.
 */
using UnityEngine;
using cocos2d;


public class CallFunc : cocos2d.Action
{
	Transform _transform;
	string msg;


	public CallFunc(string message)
	{
		msg = message;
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
			completed=true;
			_transform.gameObject.SendMessage(msg);
		}
		else
		{
			EndAction();
			Debug.Log("Funcc compled........");
		}
	}

}
