/*
 * Computes a performance ratio from a driver's tags. Once the assigned driver raises
 * ConstructionCompleted, the component looks up four tags by the names set in the designer and
 * caches them. It then listens for changes on the three input tags and writes totalPieces /
 * (operatingTime * idealRunRate) to the output tag. UpdatePerformance reads the cached tags, so it
 * is reached only after all four lookups succeed. Non-numeric inputs, a zero divisor and negative
 * results leave the output tag untouched.
 */
using QUADANIX;
using QUADANIX.ToolExtensions.ExtensionMethods;
using QUADANIX.ToolExtensions.TagCollection;
using QUADANIX.iLEANTools.License;
using System.ComponentModel;
using System.Drawing.Design;

namespace LeanTools.Performance
{
    [DefaultProperty("Driver")]
    public class iPerformance : Component
    {
        [Description("Select driver object.")]
        [Browsable(true)]
        [Category("QUADANIX Settings")]
        public iDriver Driver
        {
            get
            {
                return driver;
            }
            // Detaching from the previous driver before attaching to the new one keeps a single
            // subscription. Reassigning the same driver therefore does not run setup twice, and
            // setting null stops further setup.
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
        [Description("Select tag of total pieces.")]
        [Editor(typeof(SmartTagEditor), typeof(UITypeEditor))]
        public string TotalPieces { get; set; }

        [Category("QUADANIX Settings")]
        [Description("Select tag of operating time.")]
        [Editor(typeof(SmartTagEditor), typeof(UITypeEditor))]
        public string OperatingTime { get; set; }

        [Category("QUADANIX Settings")]
        [Description("Select tag of ideal run rate.")]
        [Editor(typeof(SmartTagEditor), typeof(UITypeEditor))]
        public string IdealRunRate { get; set; }

        [Category("QUADANIX Settings")]
        [Description("Select tag of performance.")]
        [Editor(typeof(SmartTagEditor), typeof(UITypeEditor))]
        public string Performance { get; set; }

        public iPerformance()
        {
            InitializeComponent();
        }

        public iPerformance(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        /// <summary>
        /// These tags stay null until Driver_ConstructionCompleted has resolved all four names.
        /// </summary>
        ITag tagTotalPieces;
        ITag tagOperatingTime;
        ITag tagIdealRunRate;
        ITag tagPerformance;
        iDriver driver;
        IContainer components;

        void Driver_ConstructionCompleted()
        {
            // Start up license module for LeanTools...
            LicenseManagement.Instance.Start();

            // Every name must be set, and the trimmed output name must differ from each input
            // name. The comparison is case-sensitive, and input names are not compared with each
            // other.
            if (Performance == null || TotalPieces == null || OperatingTime == null || IdealRunRate == null || Performance.Trim() == TotalPieces.Trim() || Performance.Trim() == OperatingTime.Trim() || Performance.Trim() == IdealRunRate.Trim())
                return;

            tagTotalPieces = driver.GetTagByName(TotalPieces);
            tagOperatingTime = driver.GetTagByName(OperatingTime);
            tagIdealRunRate = driver.GetTagByName(IdealRunRate);
            tagPerformance = driver.GetTagByName(Performance);

            // If the driver does not know a name, the component stays inactive without reporting
            // anything.
            if (tagTotalPieces == null || tagOperatingTime == null || tagIdealRunRate == null || tagPerformance == null)
                return;

            tagTotalPieces.TagValueChanged += (sender, e) => 
            {
                UpdatePerformance();
            };

            tagOperatingTime.TagValueChanged += (sender, e) => 
            {
                UpdatePerformance();
            };
            
            tagIdealRunRate.TagValueChanged += (sender, e) => 
            {
                UpdatePerformance();
            };

            // Computes once right away, so the output reflects the current inputs without waiting
            // for a change.
            UpdatePerformance();
        }

        void UpdatePerformance()
        {
            double totalPieces, operatingTime, idealRunRate;
            // Parsing uses the current culture; if any input is not numeric, the output keeps its
            // previous value.
            if (!double.TryParse(tagTotalPieces.Value, out totalPieces) || 
                !double.TryParse(tagOperatingTime.Value, out operatingTime) || 
                !double.TryParse(tagIdealRunRate.Value, out idealRunRate))
                return;

            // Skipping a zero divisor avoids writing Infinity or NaN.
            if (operatingTime == 0.0 || idealRunRate == 0.0)
                return;

            // Example: 450 pieces over 8 hours at an ideal rate of 60 per hour gives 450 / 480 =
            // 0.9375.
            double performance = totalPieces / (operatingTime * idealRunRate);

            if (performance < 0.0)
                return;

            // The result is written as text formatted with the current culture.
            tagPerformance.ASynWrite(performance.ToString());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            components = new Container();
        }
    }
}
