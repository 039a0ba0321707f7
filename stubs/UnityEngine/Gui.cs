// Stand-in for Unity's immediate-mode GUI and the on-screen keyboard. Nothing is drawn (OnGUI is not
// called by the frame loop); a slider keeps its value within its range; the keyboard holds its text.
namespace UnityEngine
{
    public static partial class GUI
    {
        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
        {
            return Mathf.Clamp(value, Mathf.Min(leftValue, rightValue), Mathf.Max(leftValue, rightValue));
        }
        public static void Label(Rect position, string text) { }
    }

    public enum TouchScreenKeyboardType { Default, ASCIICapable, NumbersAndPunctuation, URL, NumberPad, PhonePad, NamePhonePad, EmailAddress }

    public partial class TouchScreenKeyboard
    {
        public string text { get; set; }
        /// <summary>The stand-in's own feed (not Unity API): the keyboard last opened, that the player types into.</summary>
        public static TouchScreenKeyboard opened;
        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType)
        {
            return opened = new TouchScreenKeyboard { text = text };
        }
    }
}
