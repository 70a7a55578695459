// Stand-in for DOTween's DG.Tweening.LogBehaviour (the real library is not available here).
namespace DG.Tweening
{
    public enum LogBehaviour
    {
        ErrorsOnly
    }
}
