// Stand-in for the Colorful console package (not served by the NuGet registry): only the members the
// bridge calls. Words a StyleSheet names are written in their colour with ANSI escapes, the rest of
// the line in the sheet's default colour.
using System.Collections.Generic;
using System.Drawing;
using System.Text;

namespace Colorful
{
    public class StyleSheet
    {
        internal readonly Color Default;
        internal readonly List<KeyValuePair<string, Color>> Styles = new List<KeyValuePair<string, Color>>();

        public StyleSheet(Color defaultColor)
        {
            Default = defaultColor;
        }

        public void AddStyle(string target, Color color)
        {
            Styles.Add(new KeyValuePair<string, Color>(target, color));
        }
    }

    public static class Console
    {
        public static void WriteLineStyled(string value, StyleSheet styleSheet)
        {
            var colors = new Color[value.Length];
            for (var i = 0; i < colors.Length; i++) colors[i] = styleSheet.Default;
            // A later style wins where two targets overlap.
            foreach (var style in styleSheet.Styles)
            {
                if (string.IsNullOrEmpty(style.Key)) continue;
                for (var at = value.IndexOf(style.Key); at >= 0; at = value.IndexOf(style.Key, at + style.Key.Length))
                    for (var i = at; i < at + style.Key.Length; i++) colors[i] = style.Value;
            }

            var line = new StringBuilder();
            for (var i = 0; i < value.Length; i++)
            {
                if (i == 0 || colors[i] != colors[i - 1])
                    line.Append($"\u001b[38;2;{colors[i].R};{colors[i].G};{colors[i].B}m");
                line.Append(value[i]);
            }
            line.Append("\u001b[0m");
            System.Console.WriteLine(line.ToString());
        }
    }
}
