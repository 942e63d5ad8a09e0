// Stand-in for the engine's event system: a plain version written from what src/ calls (the host selects objects and sends pointer calls).
namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        static EventSystem assigned;
        public static EventSystem current
        {
            get
            {
                if (!assigned)
                    foreach (EventSystem e in FindObjectsOfType<EventSystem>())
                        if (e.enabled) { assigned = e; break; }
                return assigned;
            }
            set { assigned = value; }
        }

        public GameObject currentSelectedGameObject { get; private set; }
        public void SetSelectedGameObject(GameObject selected) { currentSelectedGameObject = selected; }
    }

    public class PointerEventData
    {
        public PointerEventData(EventSystem eventSystem) { }
    }

    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
}
