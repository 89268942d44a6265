// Stand-in for Unity's Object, GameObject, Component and MonoBehaviour with its coroutines.
// No engine runs here: GameLoop plays the frame loop, sends the messages and destroys at the end of a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int nextId;
		readonly int id = ++nextId;
		internal bool destroyed;

		public virtual string name { get; set; }

		public int GetInstanceID()
		{
			return id;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed;
			bool bNull = ReferenceEquals(b, null) || b.destroyed;
			return aNull || bNull ? aNull == bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return o != null;
		}

		public override bool Equals(object o)
		{
			return ReferenceEquals(this, o);
		}

		public override int GetHashCode()
		{
			return id;
		}

		// Clones the object and its children: each component is made anew and gets the original's public
		// fields (references inside the copied tree point into the copy), then Awake runs on the clone.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			var pairs = new List<Component>();
			GameObject clone = CloneTree(source, map, pairs);
			clone.name = source.name + "(Clone)";
			for (int i = 0; i < pairs.Count; i += 2)
			{
				// Only public fields are copied, so a private field marked SerializeField keeps
				// its default on the clone, unlike Unity, which copies it too.
				foreach (FieldInfo field in pairs[i].GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				{
					if (!field.IsInitOnly)
					{
						field.SetValue(pairs[i + 1], Remap(field.GetValue(pairs[i]), map));
					}
				}
			}
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			GameLoop.Wake(clone);
			return map[original];
		}

		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map, List<Component> pairs)
		{
			var copy = new GameObject(source.name, source.transform.GetType());
			copy.tag = source.tag;
			copy.SetActive(source.activeSelf);
			map[source] = copy;
			foreach (Component c in source.components)
			{
				Component made = c is Transform ? copy.transform : copy.AddComponent(c.GetType());
				map[c] = made;
				pairs.Add(c);
				pairs.Add(made);
			}
			foreach (Transform child in source.transform.children)
			{
				CloneTree(child.gameObject, map, pairs).transform.SetParent(copy.transform, false);
			}
			return copy;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o && map.TryGetValue(o, out Object mapped))
			{
				return mapped;
			}
			if (value is Array array)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++)
				{
					copy.SetValue(Remap(copy.GetValue(i), map), i);
				}
				return copy;
			}
			return value;
		}

		// Takes effect at the end of the frame, as in Unity.
		public static void Destroy(Object obj)
		{
			GameLoop.destroyQueue.Add(obj);
		}

		/// <summary>
		/// No OnDisable or OnDestroy message is sent when an object is destroyed here, unlike
		/// Unity, which sends both.
		/// </summary>
		internal virtual void MarkDestroyed()
		{
			destroyed = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public string tag = "Untagged";
		public Transform transform { get; private set; }

		// A RectTransform among the types makes it a UI object: its transform is that RectTransform.
		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			bool ui = Array.IndexOf(types, typeof(RectTransform)) >= 0;
			transform = (Transform)AddComponent(ui ? typeof(RectTransform) : typeof(Transform));
			foreach (Type type in types)
			{
				if (!typeof(Transform).IsAssignableFrom(type))
				{
					AddComponent(type);
				}
			}
			GameLoop.objects.Add(this);
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			// Only the flag changes here and no OnEnable, OnDisable or first Awake is sent, unlike
			// Unity.
			active = value;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
			{
				if (c is T found)
				{
					return found;
				}
			}
			return default(T);
		}

		// Self first, then the children, as in Unity.
		public T GetComponentInChildren<T>()
		{
			T[] all = GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : default(T);
		}

		public T[] GetComponentsInChildren<T>()
		{
			var found = new List<T>();
			Collect(found);
			return found.ToArray();
		}

		/// <summary>
		/// Inactive children are searched too, unlike Unity, whose GetComponentInChildren and
		/// GetComponentsInChildren skip inactive objects unless asked to include them.
		/// </summary>
		void Collect<T>(List<T> found)
		{
			foreach (Component c in components)
			{
				if (c is T t)
				{
					found.Add(t);
				}
			}
			foreach (Transform child in transform.children)
			{
				child.gameObject.Collect(found);
			}
		}

		internal override void MarkDestroyed()
		{
			base.MarkDestroyed();
			foreach (Component c in components)
			{
				c.MarkDestroyed();
			}
			foreach (Transform child in transform.children)
			{
				child.gameObject.MarkDestroyed();
			}
			GameLoop.objects.Remove(this);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public string tag
		{
			get { return gameObject.tag; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>()
		{
			return gameObject.GetComponentInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>()
		{
			return gameObject.GetComponentsInChildren<T>();
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var coroutine = new Coroutine(this, routine);
			GameLoop.coroutines.Add(coroutine);
			coroutine.Resume();
			return coroutine;
		}

		public void StopCoroutine(Coroutine coroutine)
		{
			coroutine.done = true;
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	// Runs at once to the first yield; null resumes next frame, WaitForSeconds after that much game time.
	public class Coroutine
	{
		internal readonly MonoBehaviour owner;
		readonly IEnumerator routine;
		internal bool done;
		int resumeFrame;
		double resumeTime;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}

		internal bool Ready
		{
			get { return GameLoop.frame >= resumeFrame && GameLoop.now >= resumeTime - 1e-6; }
		}

		internal void Resume()
		{
			try
			{
				done = !routine.MoveNext();
			}
			catch (Exception e)
			{
				done = true;
				GameLoop.Log(e);
			}
			resumeFrame = GameLoop.frame + 1;
			// Only WaitForSeconds delays past the next frame, so a yielded Coroutine or other
			// instruction waits just one frame, unlike Unity, which waits for it to finish.
			resumeTime = GameLoop.now + ((routine.Current as WaitForSeconds)?.seconds ?? 0);
		}
	}
}
