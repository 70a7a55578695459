// Stand-in for Unity's UnityEngine.StateMachineBehaviour (the real engine is not available here).
namespace UnityEngine
{
    /// <summary>
    /// Unity's StateMachineBehaviour derives from ScriptableObject; this stub derives only from
    /// object.
    /// </summary>
    public abstract class StateMachineBehaviour
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        internal StateMachineBehaviour Clone()
        {
            return (StateMachineBehaviour)MemberwiseClone();
        }
    }
}
