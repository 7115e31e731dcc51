// Stand-in for the game engine (not the engine's code): the UI components and pointer events that the
// game's scripts and the example use.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public enum Type { Simple, Filled }
        public enum FillMethod { Horizontal }
        public Sprite sprite;
        public Color color = Color.white;
        float fill = 1f;
        public float fillAmount { get { return fill; } set { fill = Math.Clamp(value, 0f, 1f); } }
        public Type type;
        public FillMethod fillMethod;
        public bool raycastTarget = true;
    }

    public class Text : Behaviour
    {
        public string text;
    }

    public class Slider : Behaviour
    {
        /// <summary>
        /// A plain field, neither clamped nor firing a change event, unlike Unity's Slider.value.
        /// </summary>
        public float value;
    }

    public class Button : Behaviour, ICopied
    {
        /// <summary>Listeners wired as a scene file wires them: a script and a method name.</summary>
        public class ButtonClickedEvent
        {
            internal List<(MonoBehaviour target, string method)> calls = new List<(MonoBehaviour, string)>();
            public void AddListener(MonoBehaviour target, string method) { calls.Add((target, method)); }
            public void Invoke() { foreach (var c in calls.ToArray()) if (c.target != null) Engine.Call(c.target, c.method); }
        }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        void ICopied.AfterCopy(Dictionary<Object, Object> map)
        {
            var e = new ButtonClickedEvent();
            foreach (var c in onClick.calls) e.calls.Add((map.TryGetValue(c.target, out var t) ? (MonoBehaviour)t : c.target, c.method));
            onClick = e;
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public enum InputButton { Left, Right }
        public Vector2 position;
        public InputButton button;
    }

    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IPointerEnterHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler { void OnPointerExit(PointerEventData eventData); }
}
