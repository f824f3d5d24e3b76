using System;
using System.Collections.Generic;

/// <summary>
/// Event bus for events with no parameter: listeners are kept under the event's name and called in the order they were added.
/// A broadcast that no one listens to does nothing (MessengerMode.DONT_REQUIRE_LISTENER).
/// </summary>
static public class Messenger {
	static private Dictionary<string, Delegate> eventTable = new Dictionary<string, Delegate> ();

	static public void AddListener (string eventType, Callback handler) {
		eventTable.TryGetValue (eventType, out Delegate listeners);
		eventTable[eventType] = Delegate.Combine (listeners, handler);
	}

	static public void RemoveListener (string eventType, Callback handler) {
		if (eventTable.TryGetValue (eventType, out Delegate listeners)) {
			eventTable[eventType] = Delegate.Remove (listeners, handler);
		}
	}

	static public void Broadcast (string eventType) {
		// The listeners are taken before the first is called, so one that removes a listener does not break this broadcast.
		if (eventTable.TryGetValue (eventType, out Delegate listeners) && listeners != null) {
			((Callback) listeners) ();
		}
	}
}

/// <summary>
/// Event bus for events with one parameter, apart for each parameter type.
/// </summary>
static public class Messenger<T> {
	static private Dictionary<string, Delegate> eventTable = new Dictionary<string, Delegate> ();

	static public void AddListener (string eventType, Callback<T> handler) {
		eventTable.TryGetValue (eventType, out Delegate listeners);
		eventTable[eventType] = Delegate.Combine (listeners, handler);
	}

	static public void RemoveListener (string eventType, Callback<T> handler) {
		if (eventTable.TryGetValue (eventType, out Delegate listeners)) {
			eventTable[eventType] = Delegate.Remove (listeners, handler);
		}
	}

	static public void Broadcast (string eventType, T arg1) {
		if (eventTable.TryGetValue (eventType, out Delegate listeners) && listeners != null) {
			((Callback<T>) listeners) (arg1);
		}
	}
}
