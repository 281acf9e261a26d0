/*
 * Designer component that wires a PerformanceCalculation to four driver tags chosen by name in the
 * property grid. Nothing is built until the driver raises ConstructionCompleted. The override then
 * validates the names, resolves them to tags, creates the calculation and subscribes it to the
 * three inputs and the performance output. From then on the value is recomputed on each input
 * change and written at most once per SamplingTime, formatted by the inherited Scale and
 * DecimalPlaces.
 */
namespace QUADANIX.iLEANTools.Performance
{
    using QUADANIX.iLEANTools.Common;
    using QUADANIX.iLEANTools.Performance;
    using QUADANIX.ToolExtensions.ExtensionMethods;
    using QUADANIX.ToolExtensions.TagCollection;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.Windows.Forms;

    [DefaultProperty("Driver")]
    [ToolboxItem(true)]
    public class iPerformance : iScaleBase
    {
        private ITag totalPiecesTag;

        private ITag operatingTimeTag;

        private ITag idealRunRateTag;
        
        private ITag performanceTag;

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

        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        public iPerformance()
        {
            // Init objects
            InitializeComponent();
        }

        /// <summary>
        /// Adding itself to the container lets the owning form dispose this component along with
        /// its other components.
        /// </summary>
        public iPerformance(IContainer container)
        {
            /// Required for Windows.Forms Class Composition Designer support
            container.Add(this);

            // Init objects
            InitializeComponent();
        }

        protected override void Driver_ConstructionCompleted()
        {
            base.Driver_ConstructionCompleted();

            // IsValid also fills the four tag fields read below, so it has to run first. When it
            // fails, no calculation is created and this component writes nothing.
            if (!IsValid())
            {
                return;
            }

            // The calculation is not stored in a field; it stays reachable through the handlers it
            // registers on the tags. samplingTime is passed by value here, so a later SamplingTime
            // change does not reach this calculation.
            var calculation = new PerformanceCalculation(this.samplingTime, this.GetOutput)
            {
                TotalPieces = this.totalPiecesTag,
                OperatingTime = this.operatingTimeTag,
                IdealRunRate = this.idealRunRateTag,
                Performance = this.performanceTag,
            };

            // Calculate runs once inside this call. The value it stores is written only when the
            // callback registered by SetActionResult passes the sampling-time check.
            calculation.SetActionInput(new List<ITag>() { this.totalPiecesTag, this.operatingTimeTag, this.idealRunRateTag });
            calculation.SetActionResult(this.performanceTag);
        }

        /// <summary>
        /// Validate.
        /// </summary>
        protected bool IsValid()
        {
            // Checks stop at the first failure. All four names must be set, the output name must
            // differ from every input name, and the driver must resolve each name.
            if (string.IsNullOrWhiteSpace(this.TotalPieces))
            {
                return false;
            }

            if (string.IsNullOrWhiteSpace(this.OperatingTime))
            {
                return false;
            }

            if (string.IsNullOrWhiteSpace(this.IdealRunRate))
            {
                return false;
            }

            if (string.IsNullOrWhiteSpace(this.Performance))
            {
                return false;
            }

            // The comparison ignores surrounding spaces, so Performance "Pieces " and TotalPieces
            // "Pieces" are refused as the same tag.
            if (string.Equals(this.Performance.Trim(), this.TotalPieces.Trim()) || string.Equals(this.Performance.Trim(), this.OperatingTime.Trim()) || string.Equals(this.Performance.Trim(), this.IdealRunRate.Trim()))
            {
                return false;
            }

            // Lookups use the names as entered, without the trimming applied in the comparison
            // above.
            this.totalPiecesTag = this.driver.GetTagByName(this.TotalPieces);
            this.operatingTimeTag = this.driver.GetTagByName(this.OperatingTime);
            this.idealRunRateTag = this.driver.GetTagByName(this.IdealRunRate);
            this.performanceTag = this.driver.GetTagByName(this.Performance);

            // A failed lookup can leave some fields set from this attempt, but returning false
            // stops Driver_ConstructionCompleted before any of them is used.
            if (this.totalPiecesTag == null || this.operatingTimeTag == null || this.idealRunRateTag == null || this.performanceTag == null) 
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
            // Disposes the designer container created in InitializeComponent before the base
            // Component cleanup runs.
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
