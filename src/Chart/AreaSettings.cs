/*
 * Holds the appearance options for a chart area: two colors, gradient and hatch styles, a 3D flag
 * and grid flags for both axes. It is Serializable and uses ClassConverter<AreaSettings> as its
 * type converter. Each setter stores its value and then raises the parameterless PropertyChanged
 * event. A subscriber therefore learns that something changed but not what, and has to reread the
 * properties.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using QUADANIX.ToolExtensions.Converter;
using System.Windows.Forms.DataVisualization.Charting;

namespace QUADANIX.iLEANTools.Chart
{
    [Serializable]
    [TypeConverter(typeof(ClassConverter<AreaSettings>))]
    public class AreaSettings
    {
        /// <summary>
        /// Both colors start white, so a gradient or hatch chosen without changing them shows no
        /// visible pattern.
        /// </summary>
        private Color primaryColor = Color.White;
        private Color secondaryColor = Color.White;
        /// <summary>
        /// Gradient and hatch start at their enum defaults, None, and 3D starts off.
        /// </summary>
        private GradientStyle gradientStyle;
        private ChartHatchStyle hatchStyle;
        private bool enable3DStyle;
        /// <summary>
        /// Grid lines on both axes start enabled.
        /// </summary>
        private bool enableGridX = true;
        private bool enableGridY = true;

        [Description("Select primary color of chart area.")]
        public Color PrimaryColor
        {
            get
            {
                return primaryColor;
            }
            set
            {
                primaryColor = value;

                // Raised on every assignment, even when the new value equals the old one.
                PropertyChanged?.Invoke();
            }
        }

        [Description("Select secondary color of chart area.")]
        public Color SecondaryColor
        {
            get
            {
                return secondaryColor;
            }
            set
            {
                secondaryColor = value;

                PropertyChanged?.Invoke();
            }
        }

        [Description("Choose gradient style of chart area.")]
        public GradientStyle GradientStyle
        {
            get
            {
                return gradientStyle;
            }

            set
            {
                gradientStyle = value;

                PropertyChanged?.Invoke();
            }
        }

        [Description("Choose hatch style of chart area.")]
        public ChartHatchStyle HatchStyle
        {
            get
            {
                return hatchStyle;
            }

            set
            {
                hatchStyle = value;

                PropertyChanged?.Invoke();
            }
        }

        [Description("The 3D style of chart area enabled flag.")]
        public bool Enable3DStyle
        {
            get
            {
                return enable3DStyle;
            }

            set
            {
                enable3DStyle = value;

                PropertyChanged?.Invoke();
            }
        }

        [Description("Grid line of axis X enabled flag.")]
        public bool EnableGridX
        {
            get
            {
                return enableGridX;
            }

            set
            {
                enableGridX = value;

                PropertyChanged?.Invoke();
            }
        }

        [Description("Grid line of axis Y enabled flag.")]
        public bool EnableGridY
        {
            get
            {
                return enableGridY;
            }

            set
            {
                enableGridY = value;

                PropertyChanged?.Invoke();
            }
        }

        /// <summary>
        /// Action carries no arguments; with no subscriber the null-conditional calls in the
        /// setters do nothing.
        /// </summary>
        public event Action PropertyChanged;

        /// <summary>
        /// Returns a fixed caption instead of the type name wherever the object's string form is
        /// shown.
        /// </summary>
        public override string ToString()
        {
            return "Area Settings";
        }
    }
}
