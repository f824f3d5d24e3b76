// Stand-in for Unity's UnityEngine objects: Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform and RectTransform, with the lifecycle that Engine.cs runs. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int lastInstanceId;
		readonly int instanceId = ++lastInstanceId;
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public int GetInstanceID() { return instanceId; }

		/// <summary>
		/// In this stub any non-null reference is true, whereas in Unity a destroyed object also
		/// counts as false.
		/// </summary>
		public static implicit operator bool(Object o) { return o != null; }

		/// <summary>
		/// This stub casts to GameObject, so it only copies GameObjects; Unity also accepts a
		/// component and returns the copy's matching component.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			Engine.building++;
			GameObject copy = ((GameObject)original).Clone();
			Engine.building--;
			Engine.Refresh(copy);
			return copy;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
			AddComponent<Transform>();
		}

		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			active = value;
			Engine.Refresh(this);
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components) {
				if (c is T found) {
					return found;
				}
			}
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			Add(c);
			Engine.Refresh(this);
			return c;
		}

		void Add(Component c)
		{
			c.gameObject = this;
			if (c is Transform t) {
				if (transform != null) {
					t.TakePlaceOf(transform);
					components.Remove(transform);
				}
				transform = t;
			}
			components.Add(c);
		}

		/// <summary>
		/// A method no component has is silently skipped here, whereas Unity's default SendMessage
		/// logs an error when nothing receives it.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (Component c in components.ToArray()) {
				Engine.Call(c, methodName, value);
			}
		}

		public static GameObject FindWithTag(string tag)
		{
			return Engine.objects.Find(o => o.tag == tag && o.activeInHierarchy);
		}

		internal GameObject Clone()
		{
			GameObject copy = new GameObject(name + "(Clone)");
			copy.active = active;
			foreach (Component c in components) {
				Component made = (Component)Activator.CreateInstance(c.GetType());
				// Fields are copied as they are, so references to objects inside the original
				// still point there; Unity remaps such references to the copies.
				for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Transform) && t != typeof(Component); t = t.BaseType) {
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						f.SetValue(made, f.GetValue(c));
					}
				}
				if (c is Behaviour b) {
					((Behaviour)made).enabledValue = b.enabledValue;
				}
				if (c.GetType() != typeof(Transform)) {
					copy.Add(made);
				}
			}
			foreach (Transform child in transform.children) {
				child.gameObject.Clone().transform.parent = copy.transform;
			}
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		internal bool enabledValue = true;
		internal bool awoken;
		internal bool live;
		internal bool started;

		public bool enabled
		{
			get { return enabledValue; }
			set { enabledValue = value; Engine.Refresh(gameObject); }
		}

		public bool isActiveAndEnabled { get { return enabledValue && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal readonly List<Engine.Routine> routines = new List<Engine.Routine>();

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Routine started = new Engine.Routine { steps = routine };
			routines.Add(started);
			Engine.Step(this, started);
		}

		public void StartCoroutine(string methodName)
		{
			StartCoroutine((IEnumerator)Engine.Call(this, methodName));
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (value == parentTransform) {
					return;
				}
				if (parentTransform != null) {
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null) {
					value.children.Add(this);
				}
				Engine.Refresh(gameObject);
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) { return children[index]; }

		internal void TakePlaceOf(Transform old)
		{
			children = old.children;
			foreach (Transform child in children) {
				child.parentTransform = this;
			}
			parentTransform = old.parentTransform;
			if (parentTransform != null) {
				parentTransform.children[parentTransform.children.IndexOf(old)] = this;
			}
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
	}
}
