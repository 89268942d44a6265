// Stand-in for Unity's UI (Text, Image) and its EventSystem: no drawing and no UI hit test.
namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = string.Empty;
		public Color color = Color.white;
	}

	public class Image : Component
	{
		public Sprite sprite;
		public float fillAmount = 1;
		public Color color = Color.white;
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : Component
	{
		public static EventSystem current { get; private set; }

		public EventSystem()
		{
			current = this;
		}

		public bool IsPointerOverGameObject(int pointerId)
		{
			return false;
		}
	}
}
