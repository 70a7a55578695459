// Stand-in for Unity's UnityEngine.EventSystems.PointerEventData (the real engine is not available here).
namespace UnityEngine.EventSystems
{
    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem)
        {
        }
    }
}
