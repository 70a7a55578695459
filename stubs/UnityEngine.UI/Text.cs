// Stand-in for Unity's UnityEngine.UI.Text (the real engine is not available here).
namespace UnityEngine.UI
{
    public class Text : Graphic
    {
        public string text { get; set; } = string.Empty;
    }
}
