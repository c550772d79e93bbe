// Stand-in for Unity's UnityEngine.TextAsset: a text file loaded from Resources.
namespace UnityEngine
{
    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }
        public string text { get; private set; }
    }
}
