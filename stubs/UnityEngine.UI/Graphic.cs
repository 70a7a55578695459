// Stand-in for Unity's UnityEngine.UI.Graphic (the real engine is not available here).
namespace UnityEngine.UI
{
    public abstract class Graphic : MonoBehaviour
    {
        public Color color { get; set; } = Color.white;
    }
}
