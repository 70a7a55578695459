// Stand-in for DOTween's DG.Tweening.LoopType (the real library is not available here).
namespace DG.Tweening
{
    public enum LoopType
    {
        Yoyo
    }
}
