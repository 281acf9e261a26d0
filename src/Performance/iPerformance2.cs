/*
 * Designer component that binds a Performance2Calculation to three driver tags named in the
 * property grid: actual quantity, planned quantity and the performance output. When the driver
 * reports ConstructionCompleted, the names are validated and resolved. The calculation is then
 * created and hooked to both input tags and to the output tag. Every input change recomputes the
 * ratio, and the output is written at most once per SamplingTime using the inherited Scale and
 * DecimalPlaces formatting.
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
    public class iPerformance2 : iScaleBase
    {
        private ITag actualQuantityTag;

        private ITag plannedQuantityTag;

        private ITag performanceTag;

        [Category("QUADANIX Settings")]
        [Description("Select tag of actual quantity.")]
        [Editor(typeof(SmartTagEditor), typeof(UITypeEditor))]
        public string ActualQuantity { get; set; }

        [Category("QUADANIX Settings")]
        [Description("Select tag of planned quantity.")]
        [Editor(typeof(SmartTagEditor), typeof(UITypeEditor))]
        public string PlannedQuantity { get; set; }

        [Category("QUADANIX Settings")]
        [Description("Select tag of performance.")]
        [Editor(typeof(SmartTagEditor), typeof(UITypeEditor))]
        public string Performance { get; set; }

        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        public iPerformance2()
        {
            // Init objects
            InitializeComponent();
        }

        /// <summary>
        /// Registering with the container ties this component's disposal to the form that owns the
        /// container.
        /// </summary>
        public iPerformance2(IContainer container)
        {
            /// Required for Windows.Forms Class Composition Designer support
            container.Add(this);

            // Init objects
            InitializeComponent();
        }

        protected override void Driver_ConstructionCompleted()
        {
            base.Driver_ConstructionCompleted();

            // IsValid resolves and stores the three tags used below, so the calculation is built
            // only after it succeeds; on failure this component does nothing further.
            if (!IsValid())
            {
                return;
            }

            // No field holds the calculation; the tag event handlers keep it alive. The current
            // samplingTime is passed by value, so later SamplingTime edits do not affect it.
            var calculation = new Performance2Calculation(this.samplingTime, this.GetOutput)
            {
                ActualQuantity = this.actualQuantityTag,
                PlannedQuantity = this.plannedQuantityTag,
                Performance = this.performanceTag,
            };

            // The first ratio is computed inside this call. It is stored until the result tag's
            // callback, registered on the next line, passes the sampling-time check.
            calculation.SetActionInput(new List<ITag>() { this.actualQuantityTag, this.plannedQuantityTag });
            calculation.SetActionResult(this.performanceTag);
        }

        /// <summary>
        /// Validate.
        /// </summary>
        protected bool IsValid()
        {
            // All three names must be set, the output must not share a name with either input, and
            // every name must resolve through the driver; the first failed check returns false.
            if (string.IsNullOrWhiteSpace(this.ActualQuantity))
            {
                return false;
            }

            if (string.IsNullOrWhiteSpace(this.PlannedQuantity))
            {
                return false;
            }

            if (string.IsNullOrWhiteSpace(this.Performance))
            {
                return false;
            }

            // Names are compared after trimming, so an output " Planned" matches an input
            // "Planned" and is refused.
            if (string.Equals(this.Performance.Trim(), this.ActualQuantity.Trim()) || string.Equals(this.Performance.Trim(), this.PlannedQuantity.Trim()))
            {
                return false;
            }

            // The driver receives the untrimmed names, unlike the comparison above.
            this.actualQuantityTag = this.driver.GetTagByName(this.ActualQuantity);
            this.plannedQuantityTag = this.driver.GetTagByName(this.PlannedQuantity);
            this.performanceTag = this.driver.GetTagByName(this.Performance);

            if (this.actualQuantityTag == null || this.plannedQuantityTag == null || this.performanceTag == null)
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
            // Disposes the designer container from InitializeComponent, then lets the base
            // Component finish disposal.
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
