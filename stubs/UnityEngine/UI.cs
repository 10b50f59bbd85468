// Stand-in for the Unity engine (not Unity itself): the UI and pointer-event types that the game's
// scripts use. A button's click handler is wired by the scene, here by the start program.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		float fill = 1;
		/// <summary>Clamped to [0, 1], as in the engine.</summary>
		public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
	}

	public class Button : Behaviour
	{
		public Action onClick;
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData { }

	public interface IPointerDownHandler
	{
		void OnPointerDown(PointerEventData eventData);
	}

	public interface IPointerUpHandler
	{
		void OnPointerUp(PointerEventData eventData);
	}
}

namespace UnityEngine.SocialPlatforms
{
	/// <summary>Only here so that the namespace exists for the menu's using; nothing in it is called.</summary>
	internal static class Placeholder { }
}
