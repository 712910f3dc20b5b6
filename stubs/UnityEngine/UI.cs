// Stand-in for the Unity engine: UnityEngine.UI, UnityEngine.EventSystems and UnityEngine.Events (state only).
using System;

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color { get; set; } = Color.white;
		/// <summary>
		/// An unset material reads back as null in this stub, whereas Unity returns the graphic's
		/// default material.
		/// </summary>
		public Material material { get; set; }
	}

	public class MaskableGraphic : Graphic { }

	public class Text : MaskableGraphic
	{
		public string text { get; set; } = "";
		public Font font { get; set; }
		public int fontSize { get; set; } = 14;
	}

	public class Image : MaskableGraphic
	{
		float fill = 1f;
		public Sprite sprite { get; set; }
		public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
	}

	public class RawImage : MaskableGraphic
	{
		public Texture texture { get; set; }
	}

	public class Selectable : Behaviour
	{
		/// <summary>
		/// Empty in this stub; Unity's Select makes the current EventSystem select this object.
		/// </summary>
		public virtual void Select() { }
	}

	// Focus follows Select/ActivateInputField; one field has it at a time. The host types by setting text.
	public class InputField : Selectable
	{
		static InputField focused;
		public string text { get; set; } = "";
		public Graphic placeholder { get; set; } = new Text();
		public bool isFocused => focused == this;
		public override void Select() => ActivateInputField();
		public void ActivateInputField() { focused = this; }
		public void DeactivateInputField() { if (focused == this) focused = null; }
	}

	public class ScrollRect : Behaviour
	{
		public RectTransform content { get; set; }
	}
}

namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler { }
	public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
	public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }

	public class PointerEventData
	{
		public Vector2 position { get; set; }
		public Vector2 delta { get; set; }
		public Vector2 pressPosition { get; set; }
	}
}

namespace UnityEngine.Events
{
	// Only imported by the scripts.
	internal delegate void UnityAction();
}

namespace UnityEngine.Networking
{
	// Only imported by the scripts.
	internal static class NetworkingNamespace { }
}
