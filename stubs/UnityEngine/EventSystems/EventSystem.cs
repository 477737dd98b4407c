// Stand-in for the Unity engine: UnityEngine.EventSystems (EventSystem, event data, handler interfaces).
// Headless: nothing is drawn, so RaycastAll finds nothing; the console (HostConsole) sends the pointer events.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface ISelectHandler : IEventSystemHandler { void OnSelect(BaseEventData eventData); }
    public interface IDeselectHandler : IEventSystemHandler { void OnDeselect(BaseEventData eventData); }

    public class UIBehaviour : MonoBehaviour { }

    public class BaseEventData
    {
        /// <summary>
        /// The event system argument is dropped, so event data here keeps no link to it, unlike
        /// Unity's BaseEventData.
        /// </summary>
        public BaseEventData(EventSystem eventSystem) { }
    }

    public class PointerEventData : BaseEventData
    {
        public Vector2 position;
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
    }

    public struct RaycastResult
    {
        public GameObject gameObject;
    }

    public class EventSystem : UIBehaviour
    {
        static EventSystem last;
        GameObject selected;

        // The EventSystem of the loaded scene while it is active and enabled; null otherwise.
        public static EventSystem current
        {
            get
            {
                if (last != null && last.enabled && last.gameObject.activeInHierarchy) return last;
                last = null;
                foreach (GameObject root in Host.Roots)
                {
                    if (root == null || !root.activeInHierarchy) continue;
                    EventSystem es = HostConsole.Comp<EventSystem>(root);
                    if (es != null && es.enabled) return last = es;
                }
                return null;
            }
        }

        public GameObject currentSelectedGameObject { get { return selected != null ? selected : null; } }

        public void SetSelectedGameObject(GameObject selected, BaseEventData pointer)
        {
            if (this.selected == selected) return;
            GameObject old = this.selected;
            this.selected = selected;
            if (old != null)
                foreach (IDeselectHandler h in HostConsole.Handlers<IDeselectHandler>(old)) h.OnDeselect(pointer);
            if (selected != null)
                foreach (ISelectHandler h in HostConsole.Handlers<ISelectHandler>(selected)) h.OnSelect(pointer);
        }

        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
        }
    }
}
