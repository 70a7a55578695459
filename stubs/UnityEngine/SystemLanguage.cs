// Stand-in for Unity's UnityEngine.SystemLanguage, the languages the game tells apart, with Unity's numbers (the real engine is not available here).
namespace UnityEngine
{
    public enum SystemLanguage
    {
        Belarusian = 3,
        English = 10,
        Russian = 30,
        Ukrainian = 38
    }
}
