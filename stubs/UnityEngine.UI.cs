// Stand-in for the Unity engine's UI and event types (UnityEngine.UI, UnityEngine.Events): Text,
// Button, Slider, UnityEvent. Not Unity's code: nothing is drawn;
// the components keep their values, and a Text on an active object reports each change to
// StandIn.Host.TextChanged.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    // Only runtime listeners (AddListener); a clone made by Instantiate starts with none.
    [Serializable]
    public abstract class UnityEventBase
    {
        [NonSerialized] internal List<Delegate> calls = new List<Delegate>();

        public void RemoveAllListeners() { calls.Clear(); }
        internal void Add(Delegate d) { if (d != null) calls.Add(d); }
        internal void Remove(Delegate d) { int i = calls.LastIndexOf(d); if (i >= 0) calls.RemoveAt(i); }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { Add(call); }
        public void RemoveListener(UnityAction call) { Remove(call); }
        public void Invoke() { foreach (UnityAction d in calls.ToArray()) d(); }
    }
}

namespace UnityEngine.UI
{
    public class CanvasRenderer : Component
    {
        float alpha = 1f;
        public void SetAlpha(float alpha) { this.alpha = alpha; }
    }

    // CrossFadeAlpha sets the alpha at once (on the CanvasRenderer, as in Unity; color is untouched).
    [RequireComponent(typeof(CanvasRenderer))]
    public abstract class Graphic : MonoBehaviour
    {
        Color graphicColor = Color.white;
        public virtual Color color { get => graphicColor; set => graphicColor = value; }
        public CanvasRenderer canvasRenderer => GetComponent<CanvasRenderer>();

        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            var cr = canvasRenderer;
            if (cr != null) cr.SetAlpha(alpha);
        }
    }

    public class Text : Graphic
    {
        string content = "";

        public virtual string text
        {
            get => content;
            set
            {
                value = value ?? "";
                if (value == content) return;
                content = value;
                if (!ReferenceEquals(gameObject, null) && gameObject.activeInHierarchy) StandIn.Host.RaiseTextChanged(this);
            }
        }
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable { get; set; } = true;
    }

    public class Button : Selectable
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent { }

        ButtonClickedEvent clicked = new ButtonClickedEvent();
        public ButtonClickedEvent onClick { get => clicked; set => clicked = value; }
    }

    // value stays within 0..maxValue.
    public class Slider : Selectable
    {
        float max = 1f, current;

        public float maxValue { get => max; set { max = value; this.value = current; } }

        public float value
        {
            get => current;
            set { current = Mathf.Clamp(value, 0f, max); }
        }
    }
}
