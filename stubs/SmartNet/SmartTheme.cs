// Stand-in for SmartNet.SmartTheme (the maker's colour themes): a named set of colours with presets.
using System.Collections.Generic;
using System.Drawing;

namespace SmartNet
{
    public class SmartTheme
    {
        public string Name { get; set; }

        public bool IsDarkTheme { get; set; }

        public Color BackgroundColor { get; set; }

        public Color TextColor { get; set; }

        public Color MenuHighlightColor { get; set; }

        public override string ToString()
        {
            return Name;
        }

        public static List<SmartTheme> GetPresets()
        {
            return new List<SmartTheme>
            {
                new SmartTheme { Name = "Light", IsDarkTheme = false, BackgroundColor = Color.FromArgb(242, 242, 242), TextColor = Color.FromArgb(69, 69, 69), MenuHighlightColor = Color.FromArgb(225, 235, 250) },
                new SmartTheme { Name = "Dark", IsDarkTheme = true, BackgroundColor = Color.FromArgb(39, 39, 39), TextColor = Color.FromArgb(231, 233, 234), MenuHighlightColor = Color.FromArgb(60, 60, 60) }
            };
        }
    }
}
