// Stand-in for Unity's UnityEngine.UI.Image (the real engine is not available here).
namespace UnityEngine.UI
{
    public class Image : Graphic
    {
        private float _fillAmount = 1;

        public Sprite sprite { get; set; }

        public float fillAmount
        {
            get { return _fillAmount; }
            set { _fillAmount = Mathf.Clamp01(value); }
        }

        /// <summary>
        /// Uses the sprite's pixel size as is; Unity divides by pixelsPerUnit.
        /// </summary>
        public void SetNativeSize()
        {
            if (sprite != null)
            {
                ((RectTransform)transform).sizeDelta = sprite.rect.size;
            }
        }
    }
}
