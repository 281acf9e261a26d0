/*
 * Holds an axis title, color and font, raising the parameterless PropertyChanged event from each
 * setter just as AreaSettings does.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using QUADANIX.ToolExtensions.Converter;

namespace QUADANIX.iLEANTools.Chart
{
    [Serializable]
    [TypeConverter(typeof(ClassConverter<AxisSettings>))]
    public class AxisSettings
    {
        /// <summary>
        /// Defaults are an empty title, red text and a 9.75-point regular Microsoft Sans Serif font
        /// created for each instance.
        /// </summary>
        private string title = "";
        private Color foreColor = Color.Red;
        private Font font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular);

        [Description("Title of axis.")]
        public string Title
        {
            get
            {
                return title;
            }

            set
            {
                title = value;

                // Notifies subscribers on every assignment, including a null title or an unchanged
                // value.
                PropertyChanged?.Invoke();
            }
        }

        [Description("Color of axis.")]
        public Color ForeColor
        {
            get
            {
                return foreColor;
            }

            set
            {
                foreColor = value;

                PropertyChanged?.Invoke();
            }
        }

        [Description("Font of axis.")]
        public Font Font
        {
            get
            {
                return font;
            }

            set
            {
                font = value;

                PropertyChanged?.Invoke();
            }
        }

        public event Action PropertyChanged;

        /// <summary>
        /// Returns a fixed caption, as AreaSettings does.
        /// </summary>
        public override string ToString()
        {
            return "Axis Settings";
        }
    }
}
