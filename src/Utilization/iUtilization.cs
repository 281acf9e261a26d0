/*
 * Designer component that attaches a UtilizationCalculation to the operating-days, operating-hours
 * and utilization tags named in the property grid. The driver's ConstructionCompleted starts
 * setup. IsValid checks and resolves the names, the calculation subscribes to both input tags, and
 * the utilization tag receives the formatted ratio of operating hours to the hours in a year.
 * Writes to that tag happen at most once per SamplingTime, scaled and rounded by the inherited
 * settings.
 */
namespace QUADANIX.iLEANTools.Utilization
{
    using QUADANIX.iLEANTools.Common;
    using QUADANIX.iLEANTools.Utilization;
    using QUADANIX.ToolExtensions.ExtensionMethods;
    using QUADANIX.ToolExtensions.TagCollection;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.Windows.Forms;

    [DefaultProperty("Driver")]
    [ToolboxItem(true)]
    public class iUtilization : iScaleBase
    {
        private ITag operatingDaysPerYearTag;

        private ITag operatingHoursPerDayTag;

        private ITag utilizationTag;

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

        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        public iUtilization()
        {
            // Init objects
            InitializeComponent();
        }

        /// <summary>
        /// Adding itself to the container makes the form dispose this component along with its
        /// other components.
        /// </summary>
        public iUtilization(IContainer container)
        {
            /// Required for Windows.Forms Class Composition Designer support
            container.Add(this);

            // Init objects
            InitializeComponent();
        }

        protected override void Driver_ConstructionCompleted()
        {
            base.Driver_ConstructionCompleted();

            // IsValid is also where the three tag fields get resolved, so it must succeed before
            // the calculation can use them; otherwise setup ends here.
            if (!IsValid())
            {
                return;
            }

            // Only the tag event handlers reference the calculation after this method returns.
            // samplingTime is passed by value, so later SamplingTime changes do not reach it.
            var calculation = new UtilizationCalculation(this.samplingTime, this.GetOutput)
            {
                OperatingHoursPerDay = this.operatingHoursPerDayTag,
                OperatingDaysPerYear = this.operatingDaysPerYearTag,
                Utilization = this.utilizationTag,
            };

            // The order of tags in the list does not matter, since each subscribes the same
            // recalculation. The initial value computed here is written only through the throttled
            // callback set on the next line.
            calculation.SetActionInput(new List<ITag>() { this.operatingHoursPerDayTag, this.operatingDaysPerYearTag });
            calculation.SetActionResult(this.utilizationTag);
        }

        /// <summary>
        /// Validate.
        /// </summary>
        protected bool IsValid()
        {
            // Validation stops at the first failure: both input names and the output name are
            // required, the output must not reuse an input name, and the driver must resolve all
            // three.
            if (string.IsNullOrWhiteSpace(this.OperatingDaysPerYear))
            {
                return false;
            }

            if (string.IsNullOrWhiteSpace(this.OperatingHoursPerDay))
            {
                return false;
            }

            if (string.IsNullOrWhiteSpace(this.Utilization))
            {
                return false;
            }

            // Names are trimmed before comparing, so Utilization " Days" and OperatingDaysPerYear
            // "Days" are treated as the same tag and refused.
            if (string.Equals(this.Utilization.Trim(), this.OperatingDaysPerYear.Trim()) || string.Equals(this.Utilization.Trim(), this.OperatingHoursPerDay.Trim()))
            {
                return false;
            }

            // Lookups pass the names untrimmed, unlike the comparison above.
            this.operatingDaysPerYearTag = this.driver.GetTagByName(this.OperatingDaysPerYear);
            this.operatingHoursPerDayTag = this.driver.GetTagByName(this.OperatingHoursPerDay);
            this.utilizationTag = this.driver.GetTagByName(this.Utilization);

            if (this.operatingDaysPerYearTag == null || this.operatingHoursPerDayTag == null || this.utilizationTag == null) 
            {
                return false;
            }

            return true;
        }

        #endregion

        #region Disposing implementation
        /// -------------------------------------------------------------------
        /// <summary> 
        /// Disposing implementation
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container created in InitializeComponent, then runs base
            // disposal.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
        }
        #endregion
    }
}
