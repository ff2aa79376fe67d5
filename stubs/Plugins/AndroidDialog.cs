// Stand-in for the UnionAssets.FLE Android dialog: a native dialog that tells its "complete" listeners the answer.
using System;
using System.Collections.Generic;

namespace UnionAssets.FLE
{
	public enum AndroidDialogResult { YES, NO }

	public class CEvent
	{
		public object dispatcher;
		public object data;
		public CEvent(object dispatcher, object data) { this.dispatcher = dispatcher; this.data = data; }
	}

	public class AndroidDialog
	{
		Dictionary<string, List<Action<CEvent>>> listeners = new Dictionary<string, List<Action<CEvent>>>();

		// objectName and method are not called back: the answer goes to the "complete" listeners
		public static AndroidDialog Create(string objectName, string method, string title, string message, string yes, string no)
		{
			AndroidDialog dialog = new AndroidDialog();
			NativeDialogs.Open("dialog", title, message, yes, no, answer => dialog.dispatch("complete", answer ? AndroidDialogResult.YES : AndroidDialogResult.NO));
			return dialog;
		}

		public void addEventListener(string eventName, Action<CEvent> handler)
		{
			if (!listeners.ContainsKey(eventName)) listeners[eventName] = new List<Action<CEvent>>();
			listeners[eventName].Add(handler);
		}

		public void removeEventListener(string eventName, Action<CEvent> handler)
		{
			if (listeners.ContainsKey(eventName)) listeners[eventName].Remove(handler);
		}

		// a copy: listeners remove themselves while called
		void dispatch(string eventName, object data)
		{
			if (!listeners.ContainsKey(eventName)) return;
			foreach (Action<CEvent> handler in listeners[eventName].ToArray()) handler(new CEvent(this, data));
		}
	}
}
