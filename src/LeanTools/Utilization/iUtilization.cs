/*
 * Computes the share of a full calendar year during which equipment operates, from tags holding
 * operating days per year and operating hours per day, and writes it to an output tag. Setup runs
 * when the assigned driver raises ConstructionCompleted. Tag names are validated and resolved to
 * cached tags, both inputs are subscribed for changes, and one calculation is made at once.
 * UpdateUtilization relies on those cached tags and is reached only after all three were found.
 */
using QUADANIX;
using QUADANIX.ToolExtensions.ExtensionMethods;
using QUADANIX.ToolExtensions.TagCollection;
using QUADANIX.iLEANTools.License;
using System.ComponentModel;
using System.Drawing.Design;

namespace LeanTools.Utilization
{
    [DefaultProperty("Driver")]
    public class iUtilization : Component
    {
        [Category("QUADANIX Settings")]
        [Description("Select driver object.")]
        public iDriver Driver
        {
            get
            {
                return driver;
            }
            // The handler is removed from the old driver and added to the new one, so only the
            // current driver can trigger setup.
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
        [Description("Select tag of number of operating days per year.")]
        [Editor(typeof(SmartTagEditor), typeof(UITypeEditor))]
        public string OperatingDaysPerYear { get; set; }

        [Category("QUADANIX Settings")]
        [Description("Select tag of number of operating hours per day.")]
        [Editor(typeof(SmartTagEditor), typeof(UITypeEditor))]
        public string OperatingHoursPerDay { get; set; }

        [Category("QUADANIX Settings")]
        [Description("Select tag of equipment availability throughout the year includes 24 hours a day and 365 days a year.")]
        [Editor(typeof(SmartTagEditor), typeof(UITypeEditor))]
        public string Utilization { get; set; }

        public iUtilization()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Registering with the container ties this component's disposal to the container's.
        /// </summary>
        public iUtilization(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        /// <summary>
        /// These remain null unless setup resolved all three tag names.
        /// </summary>
        ITag tagOperatingDaysPerYear;
        ITag tagOperatingHoursPerDay;
        ITag tagUtilization;
        iDriver driver;
        IContainer components;

        void Driver_ConstructionCompleted()
        {
            // Start up license module for LeanTools...
            LicenseManagement.Instance.Start();

            // Refuses to run when the output tag is also an input, since writing it would raise
            // its own change event and recalculate endlessly, or when a tag name is left unset.
            if (Utilization == null || OperatingDaysPerYear == null || OperatingHoursPerDay == null || Utilization.Trim() == OperatingDaysPerYear.Trim() || Utilization.Trim() == OperatingHoursPerDay.Trim())
                return;

            tagOperatingDaysPerYear = driver.GetTagByName(OperatingDaysPerYear);
            tagOperatingHoursPerDay = driver.GetTagByName(OperatingHoursPerDay);
            tagUtilization = driver.GetTagByName(Utilization);

            // Any name the driver does not know ends setup silently, so no updates ever run.
            if (tagOperatingDaysPerYear == null || tagOperatingHoursPerDay == null || tagUtilization == null)
                return;

            tagOperatingDaysPerYear.TagValueChanged += (sender, e) => 
            {
                UpdateUtilization();
            };

            tagOperatingHoursPerDay.TagValueChanged += (sender, e) => 
            {
                UpdateUtilization();
            };

            // Fills the output from the present input values immediately.
            UpdateUtilization();
        }

        void UpdateUtilization()
        {
            double operatingDaysPerYear, operatingHoursPerDay;
            // Both inputs must parse as numbers in the current culture; otherwise the output is
            // left as it was.
            if (!double.TryParse(tagOperatingDaysPerYear.Value, out operatingDaysPerYear) || 
                !double.TryParse(tagOperatingHoursPerDay.Value, out operatingHoursPerDay))
                return;

            // Divides by the 8760 hours of a 365-day year. For example, 16 h/day over 250 days
            // gives 4000 / 8760 ≈ 0.457. The divisor is constant, so no zero check is needed.
            double utilization = operatingHoursPerDay * operatingDaysPerYear / (24.0 * 365.0);

            // Only a negative input can make this negative, and such results are dropped.
            if (utilization < 0.0)
                return;

            // Written as a string through ToString, using current-culture formatting.
            tagUtilization.ASynWrite(utilization.ToString());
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
