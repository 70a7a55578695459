// Stand-in for Unity's UnityEngine.Events.UnityAction (the real engine is not available here).
namespace UnityEngine.Events
{
    public delegate void UnityAction();
}
