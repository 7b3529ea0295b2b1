// Stand-in for the Unity engine (not Unity itself): UI, events, pointer events and TextMeshPro texts,
// only the members the scripts in src/ call and what the host (example/) needs to click them.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    /// <summary>
    /// Invoke iterates a copy of the listener list, so a listener that adds another listener does
    /// not change the current call.
    /// </summary>
    public delegate void UnityAction();

    public class UnityEvent
    {
        internal List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray()) call();
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Image : Graphic
    {
        public float fillAmount = 1f;
    }

    public class RawImage : Graphic
    {
        public Texture2D texture;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Slider : Behaviour
    {
        public float value;
    }

    public class Scrollbar : Behaviour
    {
        public float value;
    }

    public class Button : Behaviour
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent : UnityEvent
        {
        }

        /// <summary>
        /// A cloned button gets its own event holding copies of the listeners added with
        /// AddListener. Unity's Instantiate keeps only the persistent listeners set in the
        /// Inspector and drops runtime ones.
        /// </summary>
        internal override void OnCopied()
        {
            onClick = new ButtonClickedEvent { listeners = new List<UnityAction>(onClick.listeners) };
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static EventSystem current { get; } = new EventSystem();
        // Set by the host for one frame: the pointer is over a UI element.
        public bool pointerOverUI;

        /// <summary>
        /// This stub returns the flag the host set, where Unity raycasts the pointer against the
        /// UI.
        /// </summary>
        public bool IsPointerOverGameObject() => pointerOverUI;
    }

    public class PointerEventData
    {
        public Vector2 position;

        public PointerEventData(EventSystem eventSystem)
        {
        }
    }

    public interface IDragHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}

namespace TMPro
{
    public class TMP_Text : UnityEngine.UI.Graphic
    {
        public string text = "";
    }

    public class TextMeshProUGUI : TMP_Text
    {
    }

    public class TMP_InputField : UnityEngine.Behaviour
    {
        string content = "";

        public string text
        {
            get { return content; }
            set { content = value ?? ""; }
        }
    }
}
