// Stand-in for Unity's UI package (UnityEngine.UI): the widgets' values only, nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text { get; set; } = "";
    }

    public class Slider : Component
    {
        public float value { get; set; }
    }

    public class InputField : Component
    {
        string typed = "";

        public int characterLimit { get; set; }

        // Keeps at most characterLimit characters (0: no limit), as the field does while typing.
        public string text
        {
            get => typed;
            set => typed = characterLimit > 0 && value.Length > characterLimit ? value.Substring(0, characterLimit) : value;
        }
    }
}
