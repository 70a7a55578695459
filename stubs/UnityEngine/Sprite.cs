// Stand-in for Unity's UnityEngine.Sprite (the real engine is not available here).
namespace UnityEngine
{
    public class Sprite : Object
    {
        public Sprite(string name, float width, float height)
        {
            this.name = name;
            rect = new Rect(0, 0, width, height);
        }

        public Rect rect { get; private set; }
    }
}
