// Stand-in for the Unity engine's events and UI, and for TextMeshPro (not the engine): buttons and texts.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> persistent = new List<UnityAction>();
        readonly List<UnityAction> runtime = new List<UnityAction>();

        /// <summary>A listener set in the scene, as the Inspector does; RemoveAllListeners leaves it.</summary>
        public void AddPersistentListener(UnityAction call) => persistent.Add(call);
        public int GetPersistentEventCount() => persistent.Count;
        public void AddListener(UnityAction call) => runtime.Add(call);
        public void RemoveAllListeners() => runtime.Clear();

        public void Invoke()
        {
            foreach (UnityAction call in persistent.ToArray()) { call(); }
            foreach (UnityAction call in runtime.ToArray()) { call(); }
        }
    }
}

namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>Routes clicks to buttons; here the start does that.</summary>
    public class EventSystem : MonoBehaviour { }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.MonoBehaviour
    {
        public string text = "";
        public UnityEngine.Color color = UnityEngine.Color.white;
    }
}
