// Stand-in for Unity's uGUI (UnityEngine.UI) and RectTransform: the widgets keep their values.
using System;

namespace UnityEngine
{
	public partial class RectTransform : Transform
	{
		public Vector2 anchoredPosition;
	}

	public static partial class RectTransformUtility
	{
		public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint) =>
			cam == null ? new Vector2(worldPoint.x, worldPoint.y) : (Vector2)cam.WorldToScreenPoint(worldPoint);
	}

	public partial class Canvas : Behaviour { }
}

namespace UnityEngine.EventSystems
{
	public partial class UIBehaviour : MonoBehaviour
	{
		protected virtual void OnRectTransformDimensionsChange() { }
	}
}

namespace UnityEngine.UI
{
	public partial class Graphic : EventSystems.UIBehaviour { }
	public partial class MaskableGraphic : Graphic { }
	public partial class Text : MaskableGraphic
	{
		public string text = "";
	}
	public partial class Image : MaskableGraphic
	{
		public float fillAmount = 1f;
	}
	public partial class RawImage : MaskableGraphic
	{
		public Rect uvRect = new Rect(0, 0, 1, 1);
	}
	public partial class Selectable : EventSystems.UIBehaviour { }
	public partial class Slider : Selectable
	{
		public float minValue, maxValue = 1f;
		[SerializeField] float m_Value;
		/// <summary>
		/// Only clamps: Unity's Slider also rounds when wholeNumbers is set and raises
		/// onValueChanged, and Unity re-clamps the value when minValue or maxValue changes, which
		/// these plain fields don't.
		/// </summary>
		public float value { get => m_Value; set => m_Value = Mathf.Clamp(value, minValue, maxValue); }
	}
	public partial class CanvasScaler : EventSystems.UIBehaviour
	{
		public Vector2 referenceResolution = new Vector2(800, 600);
		public float matchWidthOrHeight;
	}
}
