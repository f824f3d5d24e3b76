// Stand-in for the Unity engine's player loop, scene loading and input, which the host (the example, the tests) drives:
// Load builds a scene, RunFrame runs one frame, PressKey and PressMouseButton press for the next frame. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		// What each scene name builds, for Application.LoadLevel.
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static string sceneName;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static int building;
		static int frame;
		static readonly HashSet<KeyCode> nextKeys = new HashSet<KeyCode>();
		static readonly HashSet<int> nextButtons = new HashSet<int>();
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static readonly HashSet<int> buttonsDown = new HashSet<int>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		internal class Routine
		{
			public IEnumerator steps;
			public int frame;
			public float resumeAt;
		}

		public static void LoadScene(string name)
		{
			sceneName = name;
			Load(scenes[name]);
		}

		// Ends the current scene, then builds a new one: its objects wake and enable once all are built, as a loaded scene's do.
		public static void Load(Action build)
		{
			foreach (GameObject go in objects.ToArray()) {
				go.SetActive(false);
			}
			objects.Clear();
			building++;
			build();
			building--;
			foreach (GameObject go in objects.ToArray()) {
				Apply(go);
			}
		}

		public static void PressKey(KeyCode key) { nextKeys.Add(key); }

		public static void PressMouseButton(int button) { nextButtons.Add(button); }

		public static void RunFrame(float deltaTime)
		{
			frame++;
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			keysDown.UnionWith(nextKeys);
			buttonsDown.UnionWith(nextButtons);
			nextKeys.Clear();
			nextButtons.Clear();
			foreach (MonoBehaviour m in Live()) {
				if (m.live && !m.started) {
					m.started = true;
					Call(m, "Start");
				}
			}
			foreach (MonoBehaviour m in Live()) {
				if (m.live && m.started) {
					Call(m, "Update");
				}
			}
			foreach (MonoBehaviour m in Live()) {
				foreach (Routine r in m.routines.ToArray()) {
					if (m.live && m.routines.Contains(r) && frame > r.frame && Time.time >= r.resumeAt) {
						Step(m, r);
					}
				}
			}
			foreach (MonoBehaviour m in Live()) {
				if (m.live && m.started) {
					Call(m, "LateUpdate");
				}
			}
			keysDown.Clear();
			buttonsDown.Clear();
		}

		static List<MonoBehaviour> Live()
		{
			return objects.ToArray().SelectMany(go => go.components.ToArray()).OfType<MonoBehaviour>().Where(m => m.live).ToList();
		}

		internal static void Step(MonoBehaviour owner, Routine r)
		{
			if (!r.steps.MoveNext()) {
				owner.routines.Remove(r);
				return;
			}
			r.frame = frame;
			r.resumeAt = Time.time + (r.steps.Current is WaitForSeconds wait ? wait.seconds : 0);
		}

		// An object and its children wake, enable and disable as they come to be active in the hierarchy or stop being so.
		internal static void Refresh(GameObject go)
		{
			if (building > 0) {
				return;
			}
			Apply(go);
			foreach (Transform child in go.transform.children.ToArray()) {
				Refresh(child.gameObject);
			}
		}

		static void Apply(GameObject go)
		{
			bool active = go.activeInHierarchy;
			foreach (Behaviour b in go.components.OfType<Behaviour>().ToArray()) {
				if (active && !b.awoken) {
					b.awoken = true;
					Call(b, "Awake");
				}
				bool live = active && b.enabledValue;
				if (live != b.live) {
					b.live = live;
					Call(b, live ? "OnEnable" : "OnDisable");
				}
				if (!active && b is MonoBehaviour m) {
					m.routines.Clear();
				}
			}
		}

		// Calls a script's method by name, private ones too, as Unity calls its messages.
		internal static object Call(object target, string name, params object[] args)
		{
			var key = (target.GetType(), name, args.Length);
			if (!methods.TryGetValue(key, out MethodInfo method)) {
				for (Type t = target.GetType(); method == null && t != null; t = t.BaseType) {
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
				}
				methods[key] = method;
			}
			try {
				return method == null ? null : method.Invoke(target, args);
			} catch (TargetInvocationException e) {
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}
	}
}
