// Stand-in for Unity's UnityEngine.AnimatorStateInfo (the real engine is not available here).
namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        private readonly string _name;
        private readonly string _tag;

        internal AnimatorStateInfo(AnimatorState state, float time)
        {
            _name = state.Name;
            _tag = state.Tag;
            // Hashes the bare name with string.GetHashCode, unlike Unity's Animator.StringToHash
            // of the full path.
            fullPathHash = state.Name.GetHashCode();
            length = state.Length;
            loop = state.Loop;
            normalizedTime = time / length;
        }

        public int fullPathHash { get; private set; }
        public float length { get; private set; }
        public bool loop { get; private set; }
        public float normalizedTime { get; private set; }

        public bool IsName(string name)
        {
            return name == _name;
        }

        public bool IsTag(string tag)
        {
            return tag == _tag;
        }
    }
}
