// Stand-in for Unity's UI: CanvasGroup, UnityEngine.UI, UnityEngine.Events, UnityEngine.EventSystems, TextMeshPro and IMGUI; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class CanvasGroup : Behaviour
	{
		public float alpha = 1f;
		public bool blocksRaycasts = true, interactable = true;
	}

	public class Canvas : Behaviour { }

	public class GUIStyleState { public Color textColor; }

	public class GUIStyle
	{
		public int fontSize;
		public Font font;
		public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState();
		public GUIStyle() { }
		public GUIStyle(GUIStyle other) { fontSize = other.fontSize; font = other.font; normal.textColor = other.normal.textColor; hover.textColor = other.hover.textColor; }
	}

	public class GUISkin { public GUIStyle button = new GUIStyle(); }

	public static class GUI
	{
		public static GUISkin skin { get; } = new GUISkin();
		// The labels drawn in the last OnGUI pass, and the one the host clicked.
		internal static List<string> drawn = new List<string>(), drawing = new List<string>();
		internal static string clicked;
		internal static void BeginFrame() { drawing = new List<string>(); }
		internal static void EndFrame() { drawn = drawing; clicked = null; }
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			drawing.Add(text);
			return text == clicked;
		}
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> calls = new List<UnityAction>();
		public void AddListener(UnityAction call) { calls.Add(call); }
		public void Invoke() { foreach (UnityAction a in calls.ToArray()) a(); }
	}
}

namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler { }
	public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
	public interface IPointerDownHandler : IEventSystemHandler { }
	public interface IPointerUpHandler : IEventSystemHandler { }
	public class BaseEventData { }
	public class PointerEventData : BaseEventData { public Vector2 position; public GameObject pointerPress; }
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
		public RectTransform rectTransform { get { return (RectTransform)transform; } }
	}

	public class MaskableGraphic : Graphic { }

	public class Image : MaskableGraphic
	{
		public Sprite sprite;
		public float fillAmount = 1f;
	}

	public class Text : MaskableGraphic
	{
		public string text = "";
	}

	public class Selectable : Behaviour { public bool interactable = true; }

	public class Button : Selectable, EventSystems.IPointerClickHandler
	{
		public class ButtonClickedEvent : Events.UnityEvent { }
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
		public void OnPointerClick(EventSystems.PointerEventData eventData) { if (interactable && isActiveAndEnabled) onClick.Invoke(); }
	}
}

namespace TMPro
{
	using UnityEngine;

	public class TMP_FontAsset : ScriptableObject { }

	public class TMP_Text : UnityEngine.UI.MaskableGraphic
	{
		[SerializeField] string m_text = "";
		public virtual string text { get { return m_text; } set { m_text = value ?? ""; } }
		public TMP_FontAsset font;
		public float fontSize = 36f, fontSizeMax = 72f;
		public bool enableAutoSizing;
		public void SetText(string value) { text = value; }
	}

	public class TextMeshProUGUI : TMP_Text { }
	public class TextMeshPro : TMP_Text { }
}
