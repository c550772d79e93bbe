// Stand-in for Unity's UnityEngine.UI.InputField: keeps the text typed or set.
namespace UnityEngine.UI
{
    public class InputField : Selectable
    {
        public string text = "";
    }
}
