/*
 * Helpers for an image window. WindowImageFont describes a font, Arial at size 15 by default, and
 * ToFont turns it into a System.Drawing Font. The ToEnglish overloads map the three members of
 * Transition and Select to lowercase English keywords.
 */
using System.Drawing;

namespace AT.Librarys.Container.Toolkit.Vision
{
    public class WindowImageFont
    {
        public string Family { get; set; } = "Arial";
        public int Size { get; set; } = 15;
        public WindowImageFont()
        { }
        public WindowImageFont(string family, int size, bool bold, bool italic)
        {
            Family = family;
            Size = size;
            Bold = bold;
            Italic = italic;
        }
        public bool Bold { get; set; }
        public bool Italic { get; set; }
    }

    public static class Extension
    {
        public static Font ToFont(this WindowImageFont value)
        {
            // Regular is zero, so OR-ing it in adds nothing. Bold and Italic both true gives
            // Bold|Italic, and both false gives Regular. The new Font is disposable and belongs to
            // the caller, and Size is read as points.
            FontStyle style = value.Bold ? FontStyle.Bold : FontStyle.Regular;
                style |= value.Italic ? FontStyle.Italic : FontStyle.Regular;
            return new Font(value.Family, value.Size, style);
        }
    }

    public static class ExtensionVisionType
    {
        public static string ToEnglish(this Transition value)
        {
            switch (value)
            {
                case Transition.全部: return "all";
                case Transition.浅色至深色: return "negative";
                case Transition.深色至浅色: return "positive";
                default:
                    // Any value other than the three named members returns null, as in the Select
                    // overload below.
                    return null;
            }
        }
        public static string ToEnglish(this Select value)
        {
            switch (value)
            {
                case Select.全部: return "all";
                case Select.第一: return "first";
                case Select.最后: return "last";
                default:
                    return null;
            }
        }
    }
}
