/*
 * Computes availability as operating time divided by planned production time and writes the ratio
 * to a third tag. Assigning Driver subscribes to the driver's ConstructionCompleted event. When
 * that event fires, the three tag names are resolved through the driver. After that, a change in
 * either input tag runs UpdateAvailability, which recomputes the ratio and writes it
 * asynchronously to the output tag. The names are read only when the event fires, so they must be
 * set before then.
 */
using QUADANIX.ToolExtensions.ExtensionMethods;
using QUADANIX.ToolExtensions.TagCollection;
using QUADANIX.iLEANTools.License;
using System.ComponentModel;
using System.Drawing.Design;

namespace QUADANIX.iLEANTools.Availability
{
    /// <summary>
    /// Calculate the availability to support OEE
    /// </summary>
    [DefaultProperty("Driver")]
    public partial class iAvailability : Component
    {
        private iDriver driver;
        /// <summary>
        /// Operating time indicates downtime and imperfection
        /// </summary>
        private ITag tagOperatingTime;
        /// <summary>
        /// Planned production time indicates planned downtime
        /// </summary>
        private ITag tagPlannedProductionTime;
        /// <summary>
        /// Availability = Operating time / Planned production time
        /// </summary>
        private ITag tagAvailability;

        #region Design

        /// <summary>
        /// Removing the handler from the old driver first means only the current driver triggers
        /// binding, and assigning the same driver again still leaves a single subscription.
        /// </summary>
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
        [Description("Select tag of operating time.")]
        [Editor(typeof(SmartTagEditor), typeof(UITypeEditor))]
        public string OperatingTime { get; set; }

        [Category("QUADANIX Settings")]
        [Description("Select tag of planned production time.")]
        [Editor(typeof(SmartTagEditor), typeof(UITypeEditor))]
        public string PlannedProductionTime { get; set; }

        [Category("QUADANIX Settings")]
        [Description("Select tag of availability.")]
        [Editor(typeof(SmartTagEditor), typeof(UITypeEditor))]
        public string Availability { get; set; }
        #endregion

        public iAvailability()
        {
            InitializeComponent();
        }

        public iAvailability(IContainer container)
        {
            container.Add(this);

            InitializeComponent();
        }

        private void Driver_ConstructionCompleted()
        {
            LicenseManagement.Instance.Start();

            // Binding is skipped when a name is missing or the output name equals an input name
            // after trimming (for example "Availability " and "Availability"), so the result is
            // never written into a tag whose change would start the calculation again.
            if (Availability == null || OperatingTime == null || PlannedProductionTime == null || Availability.Trim() == OperatingTime.Trim() || Availability.Trim() == PlannedProductionTime.Trim())
            {
                return;
            }

            tagOperatingTime = driver.GetTagByName(OperatingTime);
            tagPlannedProductionTime = driver.GetTagByName(PlannedProductionTime);
            tagAvailability = driver.GetTagByName(Availability);

            // If the driver cannot resolve any one of the names, no handler is attached.
            if (tagOperatingTime == null || tagPlannedProductionTime == null || tagAvailability == null)
            {
                return;
            }

            tagOperatingTime.TagValueChanged += (sender, e) =>
            {
                UpdateAvailability();
            };
            tagPlannedProductionTime.TagValueChanged += (sender, e) =>
            {
                UpdateAvailability();
            };
            // One immediate calculation publishes a result from the values present at binding
            // time.
            UpdateAvailability();
        }

        /// <summary>
        /// <see cref="tagAvailability"/> = <seealso cref="tagOperatingTime"/> / <seealso cref="tagPlannedProductionTime"/>
        /// </summary>
        private void UpdateAvailability()
        {
            double operatingTime, plannedProductionTime;
            // Both tags must hold text that parses as a double; otherwise the output keeps its
            // previous value.
            if (!double.TryParse(tagOperatingTime.Value, out operatingTime) ||
                !double.TryParse(tagPlannedProductionTime.Value, out plannedProductionTime))
            {
                return;
            }

            // Avoid division by zero
            if (plannedProductionTime == 0)
            {
                return;
            }

            // Example: 420 / 480 gives 0.875. The ratio is not capped, so 500 / 480 writes about
            // 1.0417.
            double currentValue = operatingTime / plannedProductionTime;

            // A negative ratio, as from -30 / 480, is dropped and the output is left unchanged.
            if (currentValue < 0)
            {
                return;
            }

            tagAvailability.ASynWrite(currentValue.ToString());
        }
    }
}
