/*
 * Holds data point label options: whether the point value is shown, the label text, font,
 * background, text and border colors, and border width. Like AreaSettings, it is Serializable and
 * uses its own ClassConverter. Every setter stores its value and then raises the argument-less
 * PropertyChanged event, so subscribers reread the whole object.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using QUADANIX.ToolExtensions.Converter;

namespace QUADANIX.iLEANTools.Chart
{
    [Serializable]
    [TypeConverter(typeof(ClassConverter<LabelSettings>))]
    public class LabelSettings
    {
        /// <summary>
        /// By default the point value is shown and the label text is empty.
        /// </summary>
        private bool isValueShown = true;
        private string label = "";
        /// <summary>
        /// The default font is 9.75-point bold Microsoft Sans Serif, a new Font object for each
        /// instance.
        /// </summary>
        private Font font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold);
        /// <summary>
        /// The default style is green text and a 1-pixel green border on a white background.
        /// </summary>
        private Color backColor = Color.White;
        private Color foreColor = Color.Green;
        private Color borderColor = Color.Green;
        private int borderWidth = 1;

        [Description("If true shown point's value.")]
        public bool IsValueShown
        {
            get
            {
                return isValueShown;
            }

            set
            {
                isValueShown = value;

                // Notification follows every assignment, whether the value changed or not.
                PropertyChanged?.Invoke();
            }
        }

        [Description("Data point label text.")]
        public string Label
        {
            get
            {
                return label;
            }

            set
            {
                label = value;

                PropertyChanged?.Invoke();
            }
        }

        /// <summary>
        /// Holds the label font; a null assignment is stored as given.
        /// </summary>
        [Description("If true shown point's value.")]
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

        [Description("Label background color.")]
        public Color BackColor
        {
            get
            {
                return backColor;
            }

            set
            {
                backColor = value;

                PropertyChanged?.Invoke();
            }
        }

        [Description("Label color.")]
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

        [Description("Border of label color.")]
        public Color BorderColor
        {
            get
            {
                return borderColor;
            }

            set
            {
                borderColor = value;

                PropertyChanged?.Invoke();
            }
        }

        [Description("Border of label width.")]
        public int BorderWidth
        {
            get
            {
                return borderWidth;
            }

            set
            {
                // Stored without range checks, so zero or negative widths are passed on to
                // subscribers.
                borderWidth = value;

                PropertyChanged?.Invoke();
            }
        }

        public event Action PropertyChanged;

        /// <summary>
        /// Returns a fixed caption, as the other settings classes do.
        /// </summary>
        public override string ToString()
        {
            return "Label Settings";
        }
    }
}
