// The one class here that Unity does not have: the engine's frame loop, for the host program that plays
// the engine's part. Load wakes the scene, Step runs one frame, Quit ends the game and saves PlayerPrefs.
using System;
using System.Collections.Generic;
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;

namespace UnityEngine
{
	public static class GameLoop
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		static readonly List<MonoBehaviour> unstarted = new List<MonoBehaviour>();
		static readonly HashSet<(Collider2D, Collider2D)> overlaps = new HashSet<(Collider2D, Collider2D)>();
		static Vector2[] fingers = new Vector2[0];
		static GameObject mouseTarget;
		static bool mouseWasHeld;

		public static IReadOnlyList<GameObject> Objects
		{
			get { return objects; }
		}

		internal static double now;
		internal static int frame;

		// Whether the mouse button is held; the host sets it with Input.mousePosition.
		public static bool mouseHeld;

		// Every object made from here on is in the new scene: time, input, saves and ads start anew.
		public static void Reset()
		{
			objects.Clear();
			coroutines.Clear();
			destroyQueue.Clear();
			unstarted.Clear();
			overlaps.Clear();
			fingers = new Vector2[0];
			Input.touches = new Touch[0];
			mouseTarget = null;
			mouseHeld = mouseWasHeld = false;
			now = 0;
			frame = 0;
			PlayerPrefs.Load();
			Advertisement.Reset();
			RewardBasedVideoAd.Instance = new RewardBasedVideoAd();
		}

		// Awake on all objects, then Start on the active ones.
		public static void Load()
		{
			foreach (GameObject go in objects.ToArray())
			{
				Wake(go);
			}
			StartPending();
		}

		internal static void Wake(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				if (c is MonoBehaviour behaviour && !behaviour.awoken)
				{
					behaviour.awoken = true;
					unstarted.Add(behaviour);
					Invoke(behaviour, "Awake");
				}
			}
			foreach (Transform child in go.transform.children.ToArray())
			{
				Wake(child.gameObject);
			}
		}

		static void StartPending()
		{
			foreach (MonoBehaviour behaviour in unstarted.ToArray())
			{
				if (behaviour == null || behaviour.gameObject.activeInHierarchy)
				{
					unstarted.Remove(behaviour);
					if (behaviour != null)
					{
						Invoke(behaviour, "Start");
					}
				}
			}
		}

		// The fingers on the screen from the next frame on; none lifts them.
		public static void SetTouches(params Vector2[] positions)
		{
			fingers = positions;
		}

		public static void Step(float deltaTime)
		{
			frame++;
			now += deltaTime;
			Time.deltaTime = deltaTime;
			StartPending();
			UpdateTouches();
			UpdateMouse();
			UpdateTriggers();
			foreach (Coroutine coroutine in coroutines.ToArray())
			{
				if (coroutine.owner == null || !coroutine.owner.gameObject.activeInHierarchy)
				{
					coroutine.done = true;
				}
				if (!coroutine.done && coroutine.Ready)
				{
					coroutine.Resume();
				}
			}
			coroutines.RemoveAll(c => c.done);
			foreach (Object obj in destroyQueue.ToArray())
			{
				if (obj is Component component)
				{
					component.gameObject.components.Remove(component);
				}
				else
				{
					((GameObject)obj).transform.SetParent(null, false);
				}
				obj.MarkDestroyed();
			}
			destroyQueue.Clear();
		}

		public static void Quit()
		{
			foreach (GameObject go in objects.ToArray())
			{
				Send(go, "OnApplicationQuit");
			}
			PlayerPrefs.Save();
		}

		// A finger's phase goes Began, then Moved or Stationary, then Ended for one frame.
		static void UpdateTouches()
		{
			var touches = new List<Touch>();
			Touch[] before = Input.touches;
			for (int i = 0; i < Math.Max(fingers.Length, before.Length); i++)
			{
				bool wasDown = i < before.Length && before[i].phase != TouchPhase.Ended;
				if (i < fingers.Length)
				{
					Vector2 at = fingers[i];
					TouchPhase phase = !wasDown ? TouchPhase.Began
						: (at - before[i].position).magnitude > 0 ? TouchPhase.Moved : TouchPhase.Stationary;
					touches.Add(new Touch { fingerId = i, position = at, phase = phase });
				}
				else if (wasDown)
				{
					touches.Add(new Touch { fingerId = i, position = before[i].position, phase = TouchPhase.Ended });
				}
			}
			Input.touches = touches.ToArray();
		}

		// The object hit is the one whose collider holds the mouse's world point, seen from any camera.
		static void UpdateMouse()
		{
			if (mouseHeld && !mouseWasHeld)
			{
				mouseTarget = null;
				List<Camera> cameras = Active<Camera>();
				foreach (Collider2D collider in Active<Collider2D>())
				{
					foreach (Camera camera in cameras)
					{
						if (collider.Holds(camera.ScreenToWorldPoint(Input.mousePosition), 0))
						{
							mouseTarget = collider.gameObject;
						}
					}
				}
				if (mouseTarget != null)
				{
					Send(mouseTarget, "OnMouseDown");
				}
			}
			if (mouseTarget != null && mouseHeld)
			{
				Send(mouseTarget, "OnMouseDrag");
			}
			if (mouseTarget != null && !mouseHeld && mouseWasHeld)
			{
				Send(mouseTarget, "OnMouseUp");
			}
			mouseWasHeld = mouseHeld;
		}

		static void UpdateTriggers()
		{
			List<Collider2D> colliders = Active<Collider2D>();
			var touching = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					if (colliders[i].Holds(colliders[j].transform.position, colliders[j].radius))
					{
						touching.Add((colliders[i], colliders[j]));
					}
				}
			}
			foreach ((Collider2D a, Collider2D b) in touching)
			{
				if (!overlaps.Contains((a, b)))
				{
					Send(a.gameObject, "OnTriggerEnter2D", b);
					Send(b.gameObject, "OnTriggerEnter2D", a);
				}
			}
			foreach ((Collider2D a, Collider2D b) in overlaps)
			{
				if (!touching.Contains((a, b)) && colliders.Contains(a) && colliders.Contains(b))
				{
					Send(a.gameObject, "OnTriggerExit2D", b);
					Send(b.gameObject, "OnTriggerExit2D", a);
				}
			}
			overlaps.Clear();
			overlaps.UnionWith(touching);
		}

		internal static List<T> Active<T>() where T : Component
		{
			var found = new List<T>();
			foreach (GameObject go in objects)
			{
				T c = go.GetComponent<T>();
				if (c != null && go.activeInHierarchy)
				{
					found.Add(c);
				}
			}
			return found;
		}

		// A message sent by name to every MonoBehaviour of the object, private methods included.
		public static void Send(GameObject go, string method, params object[] args)
		{
			foreach (Component c in go.components.ToArray())
			{
				if (c is MonoBehaviour behaviour)
				{
					Invoke(behaviour, method, args);
				}
			}
		}

		static void Invoke(MonoBehaviour behaviour, string method, params object[] args)
		{
			for (Type type = behaviour.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
			{
				MethodInfo info = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public
					| BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
				if (info != null && info.GetParameters().Length == args.Length)
				{
					try
					{
						info.Invoke(behaviour, args);
					}
					catch (TargetInvocationException e)
					{
						Log(e.InnerException);
					}
					return;
				}
			}
		}

		// As Unity's console: an exception in a message or coroutine is logged, and the game goes on.
		internal static void Log(Exception e)
		{
			Console.Error.WriteLine(e);
		}
	}
}
