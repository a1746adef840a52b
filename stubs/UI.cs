// Part of the Unity engine stand-in: the UI components (UnityEngine.UI) and the pointer click
// interface (UnityEngine.EventSystems) the scripts use, as plain data. Nothing is drawn.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		float fill = 1f;

		public Sprite sprite;

		/// <summary>
		/// Kept between 0 and 1.
		/// </summary>
		public float fillAmount { get => fill; set => fill = System.Math.Clamp(value, 0f, 1f); }
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
	}

	public interface IPointerClickHandler
	{
		void OnPointerClick(PointerEventData eventData);
	}
}
