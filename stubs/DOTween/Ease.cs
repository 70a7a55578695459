// Stand-in for DOTween's DG.Tweening.Ease (the real library is not available here).
namespace DG.Tweening
{
    /// <summary>
    /// Only these members, so values differ from DOTween's Ease, which begins with Unset.
    /// </summary>
    public enum Ease
    {
        Linear,
        OutQuad,
        InCubic,
        OutCubic,
        InOutSine,
        OutExpo,
        InBack,
        OutBack
    }
}
