// Stands in for Unity's UI text (UnityEngine.UI.Text): only the text that the scripts set.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}
