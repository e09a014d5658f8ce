// Stand-in for the Unity engine's UI (UnityEngine.UI, UnityEngine.Events, UnityEngine.EventSystems):
// texts, images, buttons, toggles and sliders as plain state, UnityEvents that call their listeners,
// the event-system interfaces, and EventSystem.Tap, the host's tap on a UI object.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
	public class RectTransform : Transform
	{
		/// <summary>
		/// The anchored position is just the local position here, with no anchors or pivot, unlike
		/// Unity, which measures it from the anchor reference point.
		/// </summary>
		public Vector2 anchoredPosition { get { return localPosition; } set { localPosition = new Vector3(value.x, value.y, localPosition.z); } }
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	[Serializable]
	public class UnityEvent
	{
		public List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) { listeners.Add(call); }
		public void RemoveListener(UnityAction call) { listeners.Remove(call); }
		public void RemoveAllListeners() { listeners.Clear(); }
		public void Invoke() { foreach (var l in listeners.ToArray()) l(); }
	}

	[Serializable]
	public class UnityEvent<T0>
	{
		public List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> call) { listeners.Add(call); }
		public void RemoveListener(UnityAction<T0> call) { listeners.Remove(call); }
		public void RemoveAllListeners() { listeners.Clear(); }
		public void Invoke(T0 arg0) { foreach (var l in listeners.ToArray()) l(arg0); }
	}
}

namespace UnityEngine.EventSystems
{
	public class BaseEventData { }
	public class PointerEventData : BaseEventData { }

	public interface IEventSystemHandler { }
	public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
	public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
	public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
	public interface ISelectHandler : IEventSystemHandler { void OnSelect(BaseEventData eventData); }
	public interface IDeselectHandler : IEventSystemHandler { void OnDeselect(BaseEventData eventData); }
	public interface IUpdateSelectedHandler : IEventSystemHandler { void OnUpdateSelected(BaseEventData eventData); }

	public static class EventSystem
	{
		/// <summary>
		/// A finger put down on the object and lifted again: its pointer handlers, then its Button's
		/// onClick or its Toggle's flip. An exception is written out, as the engine does.
		/// </summary>
		public static void Tap(GameObject target)
		{
			var data = new PointerEventData();
			try
			{
				foreach (var h in target.GetComponents<IPointerEnterHandler>()) h.OnPointerEnter(data);
				foreach (var h in target.GetComponents<IPointerDownHandler>()) h.OnPointerDown(data);
				foreach (var h in target.GetComponents<IPointerUpHandler>()) h.OnPointerUp(data);
				Button button = target.GetComponent<Button>();
				// Only enabled is checked for the Button and the Toggle here, whereas Unity also
				// needs the object active and the control interactable.
				if (button != null && button.enabled) button.onClick.Invoke();
				Toggle toggle = target.GetComponent<Toggle>();
				if (toggle != null && toggle.enabled) toggle.isOn = !toggle.isOn;
				foreach (var h in target.GetComponents<IPointerExitHandler>()) h.OnPointerExit(data);
			}
			catch (Exception e)
			{
				Engine.Report(e);
			}
		}
	}
}

namespace UnityEngine.UI
{
	public class UIBehaviour : MonoBehaviour { }

	public class Graphic : UIBehaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		public Sprite sprite;
		public float fillAmount = 1;
	}

	public class Button : UIBehaviour
	{
		[Serializable]
		public class ButtonClickedEvent : UnityEngine.Events.UnityEvent { }
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}

	public class Toggle : UIBehaviour
	{
		[Serializable]
		public class ToggleEvent : UnityEngine.Events.UnityEvent<bool> { }
		public ToggleEvent onValueChanged = new ToggleEvent();
		[SerializeField] bool on = true;
		public bool isOn
		{
			get { return on; }
			set { if (on != value) { on = value; onValueChanged.Invoke(value); } }
		}
	}

	public class Slider : UIBehaviour
	{
		/// <summary>
		/// A plain field in this stub, whereas Unity's Slider clamps the value to its range and
		/// sends onValueChanged when it changes.
		/// </summary>
		public float value;
	}
}
