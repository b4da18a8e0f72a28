using UnityEngine;
using UnityEngine.EventSystems;

namespace I2.Loc
{
	[System.Serializable]
	public class EventCallback
	{
		public MonoBehaviour Target;
		public string MethodName = string.Empty;

		public void Execute( UnityEngine.Object Sender=null)
		{
			// Does nothing outside play mode or without a target and method name.
			// DontRequireReceiver makes a missing method silently ignored.
			if (HasCallback() && Application.isPlaying)
			{
				//The message is sent to any scripts attached to the gameObject, and to the object itself, but not to any scripts attached to children nor parents.
				Target.gameObject.SendMessage (MethodName, Sender, SendMessageOptions.DontRequireReceiver);
			}
		}

		public bool HasCallback()
		{
			return (Target!=null) && !string.IsNullOrEmpty(MethodName);
		}
	}
}
