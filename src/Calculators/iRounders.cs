/*
 * Rounds the numeric value of one tag to DecimalPalaces places and writes it to another tag.
 * Setting Driver subscribes to ConstructionCompleted. When that event fires, Input and Output are
 * resolved through the driver. From then on, each change of the input tag runs Round, which
 * parses, rounds and writes the result asynchronously to the output.
 */
using QUADANIX.ToolExtensions.ExtensionMethods;
using QUADANIX.ToolExtensions.TagCollection;
using QUADANIX.iLEANTools.License;
using System;
using System.ComponentModel;
using System.Drawing.Design;

namespace QUADANIX.iLEANTools.Calculators
{
    [DefaultProperty("Driver")]
    public partial class iRounders : Component
    {
        private iDriver driver;
        /// <summary>
        /// The tag containing the value to be rounded
        /// </summary>
        private ITag tagInput;
        /// <summary>
        /// The tag that will contain the result
        /// </summary>
        private ITag tagOutput;

        #region Design

        [Category("QUADANIX Settings")]
        [Description("Select driver object.")]
        public iDriver Driver
        {
            get
            {
                return driver;
            }
            set
            {
                if (driver != null)
                {
                    driver.ConstructionCompleted -= Driver_ConstructionCompleted;
                }

                driver = value;

                if (driver != null)
                {
                    driver.ConstructionCompleted += Driver_ConstructionCompleted;
                }
            }
        }

        [Category("QUADANIX Settings")]
        [Description("Select tag to be rounded.")]
        [Editor(typeof(SmartTagEditor), typeof(UITypeEditor))]
        public string Input { get; set; }

        [Category("QUADANIX Settings")]
        [Description("Select tag as the rounding result.")]
        [Editor(typeof(SmartTagEditor), typeof(UITypeEditor))]
        public string Output { get; set; }

        [Category("QUADANIX Settings")]
        [Description("Number of decimal places.")]
        public int DecimalPalaces { get; set; }
        #endregion

        public iRounders()
        {
            InitializeComponent();
        }

        public iRounders(IContainer container)
        {
            container.Add(this);

            InitializeComponent();
        }

        private void Driver_ConstructionCompleted()
        {
            LicenseManagement.Instance.Start();

            // Binding is skipped when either name is null or both name the same tag after
            // trimming, since writing the result into the input would raise its change event and
            // round again.
            if (Input == null || Output == null || Input.Trim() == Output.Trim())
            {
                return;
            }

            tagInput = driver.GetTagByName(Input);
            tagOutput = driver.GetTagByName(Output);

            // If the driver resolves only one name or neither, no handler is attached.
            if (tagInput == null || tagOutput == null)
            {
                return;
            }

            tagInput.TagValueChanged += (sender, e) =>
            {
                Round();
            };
            // Rounds once at binding so the output reflects the current input straight away.
            Round();
        }

        /// <summary>
        /// Round the value of <see cref="tagInput"/> and write to <see cref="tagOutput"/>
        /// </summary>
        private void Round()
        {
            // Input text that does not parse as a double is ignored, leaving the output unchanged.
            if (!double.TryParse(tagInput.Value, out double currentValue))
            {
                return;
            }

            // Math.Round uses banker's rounding by default: with 0 places 2.5 gives 2 and 3.5
            // gives 4, and 3.14159 with 2 places gives 3.14. Place counts outside 0 to 15 make it
            // throw ArgumentOutOfRangeException.
            double result = Math.Round(currentValue, DecimalPalaces);

            tagOutput.ASynWrite(result.ToString());
        }
    }
}
