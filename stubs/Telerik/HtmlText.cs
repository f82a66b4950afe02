// Stand-in for Telerik UI for WinForms, written from this project's callers
// (001_IsmsExplorerUI/src); built on System.Windows.Forms.
// The html-like text the views put in captions and labels: text starting with <html> is
// markup (<html>, <b>, <color=r,g,b> and their closing tags, closed or not); anything else is
// plain text. A '<' that does not open one of these tags is shown as it is.

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;

namespace Telerik.WinControls
{
    internal static class HtmlText
    {
        /// <summary>A piece of text drawn with one style.</summary>
        internal sealed class Run
        {
            public string Text;
            public bool Bold;
            public Color Color;
        }

        public static bool IsMarkup(string text)
        {
            return text != null && text.StartsWith("<html>", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>The text without its tags.</summary>
        public static string ToPlain(string text)
        {
            if (!IsMarkup(text))
            {
                return text;
            }
            var sb = new StringBuilder();
            foreach (var run in Parse(text))
            {
                sb.Append(run.Text);
            }
            return sb.ToString();
        }

        /// <summary>Splits the text into styled runs; plain text gives one run.</summary>
        public static List<Run> Parse(string text)
        {
            var runs = new List<Run>();
            text = text ?? string.Empty;
            if (!IsMarkup(text))
            {
                runs.Add(new Run { Text = text, Color = Color.Empty });
                return runs;
            }

            var bold = false;
            var color = Color.Empty;
            var current = new StringBuilder();
            var i = 0;
            while (i < text.Length)
            {
                var end = text[i] == '<' ? text.IndexOf('>', i) : -1;
                if (end > i)
                {
                    var tag = text.Substring(i + 1, end - i - 1).Trim().ToLowerInvariant();
                    var newBold = bold;
                    var newColor = color;
                    var known = true;
                    if (tag == "html" || tag == "/html") { }
                    else if (tag == "b") newBold = true;
                    else if (tag == "/b") newBold = false;
                    else if (tag == "/color") newColor = Color.Empty;
                    else if (tag.StartsWith("color=")) newColor = ParseColor(tag.Substring(6), out known);
                    else known = false;

                    // Tags other than html, b and color, such as <i>, <u> or <size=...>, are kept
                    // in the text as written in this stub, while Telerik's html-like formatting
                    // renders them as styles.
                    if (known)
                    {
                        if (newBold != bold || newColor != color)
                        {
                            AddRun(runs, current, bold, color);
                            bold = newBold;
                            color = newColor;
                        }
                        i = end + 1;
                        continue;
                    }
                }
                current.Append(text[i]);
                i++;
            }
            AddRun(runs, current, bold, color);
            return runs;
        }

        private static void AddRun(List<Run> runs, StringBuilder text, bool bold, Color color)
        {
            if (text.Length > 0)
            {
                runs.Add(new Run { Text = text.ToString(), Bold = bold, Color = color });
                text.Length = 0;
            }
        }

        private static Color ParseColor(string value, out bool ok)
        {
            ok = true;
            var parts = value.Split(',');
            int r, g, b;
            if (parts.Length == 3 && int.TryParse(parts[0], out r) && int.TryParse(parts[1], out g) && int.TryParse(parts[2], out b))
            {
                return Color.FromArgb(r, g, b);
            }
            var named = Color.FromName(value);
            ok = named.IsKnownColor;
            return named;
        }

        private static StringFormat Format()
        {
            var format = (StringFormat)StringFormat.GenericTypographic.Clone();
            // Runs are drawn on one unwrapped line. A <br> tag is not a known tag here, so it does
            // not break the line and its text is drawn as it is, unlike Telerik, which starts a
            // new line at <br>.
            format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoWrap;
            return format;
        }

        /// <summary>Size of the runs drawn on one line.</summary>
        public static Size Measure(List<Run> runs, Font font)
        {
            using (var bitmap = new Bitmap(1, 1))
            using (var g = Graphics.FromImage(bitmap))
            {
                return Measure(g, runs, font);
            }
        }

        private static Size Measure(Graphics g, List<Run> runs, Font font)
        {
            float width = 0;
            float height = font.GetHeight(g);
            using (var bold = new Font(font, FontStyle.Bold))
            using (var format = Format())
            {
                foreach (var run in runs)
                {
                    var size = g.MeasureString(run.Text, run.Bold ? bold : font, PointF.Empty, format);
                    width += size.Width;
                    height = Math.Max(height, size.Height);
                }
            }
            return new Size((int)Math.Ceiling(width) + 1, (int)Math.Ceiling(height));
        }

        /// <summary>Draws the runs on one line from the given point.</summary>
        public static void Draw(Graphics g, List<Run> runs, Font font, Color foreColor, PointF at)
        {
            using (var bold = new Font(font, FontStyle.Bold))
            using (var format = Format())
            {
                foreach (var run in runs)
                {
                    var runFont = run.Bold ? bold : font;
                    using (var brush = new SolidBrush(run.Color.IsEmpty ? foreColor : run.Color))
                    {
                        g.DrawString(run.Text, runFont, brush, at, format);
                    }
                    at.X += g.MeasureString(run.Text, runFont, PointF.Empty, format).Width;
                }
            }
        }
    }
}
