// Stand-in for the Unity engine (not rebuilt): the immediate-mode GUI calls of Popup_List (nothing is drawn)
namespace UnityEngine
{
	public enum FocusType { Passive = 2 }

	public enum EventType { mouseDown = 0, mouseUp = 1, MouseMove = 2, Layout = 8 }

	public sealed class Event
	{
		static readonly Event layout = new Event { type = EventType.Layout };
		/// <summary>
		/// Always the same Layout event in this stub, unlike Unity, where it is the event currently
		/// being processed.
		/// </summary>
		public static Event current { get { return layout; } }
		public EventType type;
		public Vector2 mousePosition;
		public EventType GetTypeForControl(int controlID) { return type; }
	}

	public class GUIContent
	{
		public string text = "";
	}

	public class GUIStyle
	{
		public static implicit operator GUIStyle(string name) { return new GUIStyle(); }
	}

	public static class GUIUtility
	{
		static int nextId;
		public static int hotControl;
		public static int GetControlID(int hint, FocusType focus) { return ++nextId; }
	}

	public static class GUI
	{
		public static void Box(Rect position, string text, GUIStyle style) { }
		public static void Label(Rect position, GUIContent content, GUIStyle style) { }
		public static int SelectionGrid(Rect position, int selected, string[] texts, int xCount, GUIStyle style) { return selected; }
	}
}
