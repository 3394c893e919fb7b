// Stand-in for the Unity engine: UI components (MonoBehaviours, as in Unity), events and the event system.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    /// <summary>Persistent calls (set by the scene) are copied by Instantiate, pointing at the copy's own objects.</summary>
    public abstract class UnityEventBase
    {
        List<(Object target, Action<Object> call)> persistent = new List<(Object, Action<Object>)>();

        public void AddCall<T>(T target, Action<T> call) where T : Object { persistent.Add((target, o => call((T)o))); }

        protected void InvokePersistent()
        {
            foreach (var (target, call) in persistent.ToArray()) call(target);
        }

        protected abstract void ClearListeners();

        internal UnityEventBase Copy(Func<Object, Object> remap)
        {
            var copy = (UnityEventBase)MemberwiseClone();
            copy.persistent = new List<(Object, Action<Object>)>();
            foreach (var (target, call) in persistent) copy.persistent.Add((remap(target), call));
            copy.ClearListeners();
            return copy;
        }
    }

    public class UnityEvent : UnityEventBase
    {
        List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }
        protected override void ClearListeners() { listeners = new List<UnityAction>(); }

        public void Invoke()
        {
            InvokePersistent();
            foreach (var l in listeners.ToArray()) l();
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) { listeners.Add(call); }
        protected override void ClearListeners() { listeners = new List<UnityAction<T0>>(); }

        public void Invoke(T0 arg0)
        {
            InvokePersistent();
            foreach (var l in listeners.ToArray()) l(arg0);
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current;
        public GameObject currentSelectedGameObject;

        void OnEnable() { current = this; }
        public void SetSelectedGameObject(GameObject selected) { currentSelectedGameObject = selected; }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool preserveAspect;
    }

    public class Button : MonoBehaviour
    {
        public UnityEvent onClick = new UnityEvent();
    }

    public class Toggle : MonoBehaviour
    {
        bool on;
        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

        public bool isOn
        {
            get { return on; }
            set { if (on != value) { on = value; onValueChanged.Invoke(value); } }
        }
    }

    public class Scrollbar : MonoBehaviour
    {
        float current;
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();

        public float value
        {
            get { return current; }
            set
            {
                value = Mathf.Clamp01(value);
                if (current != value) { current = value; onValueChanged.Invoke(value); }
            }
        }
    }

    public class Dropdown : MonoBehaviour
    {
        int current;
        public List<string> options = new List<string>();
        public UnityEvent<int> onValueChanged = new UnityEvent<int>();

        public int value
        {
            get { return current; }
            set
            {
                value = Math.Max(0, Math.Min(value, options.Count - 1));
                if (current != value) { current = value; onValueChanged.Invoke(value); }
            }
        }

        public void ClearOptions() { options.Clear(); }
        public void AddOptions(List<string> newOptions) { options.AddRange(newOptions); }
        /// <summary>
        /// Does nothing here, while Unity's Hide closes an open option list.
        /// </summary>
        public void Hide() { }
    }

    public class InputField : MonoBehaviour
    {
        /// <summary>
        /// A plain field here, so setting it raises no event, whereas setting Unity's
        /// InputField.text raises onValueChanged.
        /// </summary>
        public string text = "";
    }

    /// <summary>Places its active children in rows of constraintCount, one unit apart, the first at topLeft.</summary>
    public class GridLayoutGroup : MonoBehaviour
    {
        public int constraintCount = 1;
        public Vector2 topLeft;

        void LateUpdate()
        {
            int i = 0;
            foreach (Transform child in transform)
            {
                if (!child.gameObject.activeSelf) continue;
                child.localPosition = new Vector3(topLeft.x + i % constraintCount, topLeft.y - i / constraintCount, 0);
                i++;
            }
        }
    }
}
