// Stand-in for Unity's UI, rendering and event-system components (UnityEngine.UI,
// UnityEngine.Rendering, UnityEngine.EventSystems): plain values, nothing is drawn.
namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	public class Image : Component
	{
		public Sprite sprite;
		public float fillAmount = 1f;
	}

	public class InputField : Component
	{
		public string text = "";
	}
}

namespace UnityEngine.Rendering
{
	public class SortingGroup : Component
	{
		public int sortingOrder;
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : MonoBehaviour
	{
		public static EventSystem current;

		void OnEnable()
		{
			current = this;
		}

		// The pointer is over an object while the start presses or releases the mouse on one.
		public bool IsPointerOverGameObject()
		{
			return Input.pointer != null;
		}
	}
}
