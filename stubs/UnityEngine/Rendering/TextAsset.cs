// Stand-in for the engine's TextAsset: a named block of text; scene builders make one from a string.
namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly string content;

        public TextAsset(string text)
        {
            content = text ?? "";
        }

        public string text
        {
            get { return content; }
        }
    }
}
