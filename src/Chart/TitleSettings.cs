/*
 * Holds the text, font and colors for a chart title, each with its own default, and raises
 * PropertyChanged after any of the four properties is assigned, so subscribers hear of every
 * change.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using QUADANIX.ToolExtensions.Converter;

namespace QUADANIX.iLEANTools.Chart
{
    [Serializable]
    [TypeConverter(typeof(ClassConverter<TitleSettings>))]
    public class TitleSettings 
    {
        private string text = "QUADANIX";
        [Description("Primary text of chart title.")]
        public string Text
        {
            get { return text; }
            // This fires even when the new value equals the old one, and with no subscribers the
            // null-conditional call does nothing.
            set { text = value; PropertyChanged?.Invoke(); }
        }

        /// <summary>
        /// Each instance creates its own default Font object.
        /// </summary>
        private Font font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
        [Description("Font of chart title.")]
        public Font Font
        {
            get { return font; }
            set { font = value; PropertyChanged?.Invoke(); }
        }

        private Color backColor = Color.White;
        [Description("Background color of chart title.")]
        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; PropertyChanged?.Invoke(); }
        }

        private Color foreColor = Color.Green;
        [Description("Text color of chart title.")]
        public Color ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; PropertyChanged?.Invoke(); }
        }

        /// <summary>
        /// The event carries no arguments, so handlers cannot tell which property changed.
        /// </summary>
        public event Action PropertyChanged;
        public override string ToString()
        {
            return "Tittle Settings";
        }
    }
}
