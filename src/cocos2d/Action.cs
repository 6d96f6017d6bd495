using UnityEngine;

namespace cocos2d
{
	/// <summary>
	/// Base of the actions; ActionManager sets parent before Init, which reads parent.transform.
	/// </summary>
	public class Action
	{
		public ActionManager parent;
		protected bool initialized;
		protected bool completed;

		public virtual void Init ()
		{
			initialized=true;
		}

		public virtual void Update ()
		{
		}

		public bool IsInitialized()
		{
			return initialized;
		}

		public bool IsCompleted()
		{
			return completed;
		}

		/// <summary>
		/// By default the action runs again from a fresh Init.
		/// </summary>
		public virtual void RestartAction()
		{
			initialized=false;
			completed=false;
		}

		public void EndAction()
		{
			completed=true;
		}
	}
}
