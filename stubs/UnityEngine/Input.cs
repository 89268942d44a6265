// Stand-in for Unity's Time, Screen, Input, Camera, Collider2D and Application: what the host (GameLoop's
// caller) sets and what the frame loop reads. No device, no physics engine, no renderer.
using System;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }

		public static float time
		{
			get { return (float)GameLoop.now; }
		}
	}

	public static class Screen
	{
		public static int width
		{
			get { return 720; }
		}

		public static int height
		{
			get { return 1280; }
		}
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static Vector3 mousePosition { get; set; }
		public static Touch[] touches { get; internal set; } = new Touch[0];

		public static int touchCount
		{
			get { return touches.Length; }
		}

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}
	}

	// A plain orthographic mapping: orthographicSize over half the screen's height, centred on the camera.
	public class Camera : Component
	{
		public float orthographicSize = 6.4f;

		public static Camera main
		{
			get { return GameLoop.Active<Camera>().Find(camera => camera.tag == "MainCamera"); }
		}

		float UnitsPerPixel
		{
			get { return orthographicSize * 2 / Screen.height; }
		}

		public Vector3 ScreenToWorldPoint(Vector3 point)
		{
			Vector3 eye = transform.position;
			return new Vector3(eye.x + (point.x - Screen.width / 2f) * UnitsPerPixel,
				eye.y + (point.y - Screen.height / 2f) * UnitsPerPixel, eye.z + point.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 point)
		{
			Vector3 eye = transform.position;
			return new Vector3((point.x - eye.x) / UnitsPerPixel + Screen.width / 2f,
				(point.y - eye.y) / UnitsPerPixel + Screen.height / 2f, point.z - eye.z);
		}
	}

	// A circle in x and y, for trigger and mouse messages.
	public class Collider2D : Component
	{
		public float radius = 0.5f;

		internal bool Holds(Vector3 point, float margin)
		{
			Vector3 centre = transform.position;
			float dx = point.x - centre.x;
			float dy = point.y - centre.y;
			return Math.Sqrt(dx * dx + dy * dy) < radius + margin;
		}
	}

	public enum SystemLanguage
	{
		English,
		Korean
	}

	public static class Application
	{
		// From the environment's LANG: ko... gives Korean, anything else English.
		public static SystemLanguage systemLanguage
		{
			get
			{
				string lang = Environment.GetEnvironmentVariable("LANG") ?? string.Empty;
				return lang.StartsWith("ko") ? SystemLanguage.Korean : SystemLanguage.English;
			}
		}
	}
}
