// Stand-ins for the Unity engine's asset types that the scripts only hold: Font,
// RuntimeAnimatorController and SystemLanguage are empty; a TextAsset holds its text.
namespace UnityEngine
{
    public class Font : Object
    {
    }

    public class RuntimeAnimatorController : Object
    {
    }

    public enum SystemLanguage
    {
    }

    public class TextAsset : Object
    {
        public TextAsset(string text)
        {
            this.text = text;
        }

        public string text { get; }
    }
}
