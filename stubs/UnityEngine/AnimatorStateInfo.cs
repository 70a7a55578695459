// Stand-in for Unity's UnityEngine.AnimatorStateInfo (the real engine is not available here).
namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        private readonly string _name;
        private readonly string _tag;

        internal AnimatorStateInfo(AnimatorState state, float time)
        {
            _name = state != null ? state.Name : null;
            _tag = state != null ? state.Tag : null;
            fullPathHash = state != null ? ("Base Layer." + state.Name).GetHashCode() : 0;
            length = state != null ? state.Length : 1f;
            loop = state == null || state.Loop;
            normalizedTime = length > 0 ? time / length : 1f;
        }

        public int fullPathHash { get; private set; }
        public float length { get; private set; }
        public bool loop { get; private set; }
        public float normalizedTime { get; private set; }

        public bool IsName(string name)
        {
            return _name != null && (name == _name || name == "Base Layer." + _name);
        }

        public bool IsTag(string tag)
        {
            return _tag != null && tag == _tag;
        }
    }
}
