/*
 * Designer component that connects a TEEPCalculation to the OEE, utilization and TEEP tags named
 * in the property grid. When the driver signals ConstructionCompleted, the names are validated and
 * resolved to tags. The calculation is then attached to both inputs and the TEEP output. Input
 * changes trigger recomputation, and the formatted product is written to the TEEP tag at most once
 * per SamplingTime.
 */
namespace QUADANIX.iLEANTools.TEEP
{
    using QUADANIX.iLEANTools.Common;
    using QUADANIX.iLEANTools.TEEP;
    using QUADANIX.ToolExtensions.ExtensionMethods;
    using QUADANIX.ToolExtensions.TagCollection;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.Windows.Forms;

    [DefaultProperty("Driver")]
    [ToolboxItem(true)]
    public class iTEEP : iScaleBase
    {
        private ITag oeeTag;

        private ITag utilizationTag;

        private ITag teepTag;

        [Category("QUADANIX Settings")]
        [Description("Select tag of (O)verall (E)quipment (E)ffectiveness.")]
        [Editor(typeof(SmartTagEditor), typeof(UITypeEditor))]
        public string OEE { get; set; }

        [Category("QUADANIX Settings")]
        [Description("Select tag of utilization.")]
        [Editor(typeof(SmartTagEditor), typeof(UITypeEditor))]
        public string Utilization { get; set; }

        [Category("QUADANIX Settings")]
        [Description("Select tag of (T)otal (E)ffective (E)quipment (P)erformance.")]
        [Editor(typeof(SmartTagEditor), typeof(UITypeEditor))]
        public string TEEP { get; set; }

        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        public iTEEP()
        {
            // Init objects
            InitializeComponent();
        }

        /// <summary>
        /// Adding to the container lets the form's container dispose this component.
        /// </summary>
        public iTEEP(IContainer container)
        {
            /// Required for Windows.Forms Class Composition Designer support
            container.Add(this);

            // Init objects
            InitializeComponent();
        }

        protected override void Driver_ConstructionCompleted()
        {
            base.Driver_ConstructionCompleted();

            // IsValid fills oeeTag, utilizationTag and teepTag. Without a successful call, the
            // fields read below would not be set, so setup stops here.
            if (!IsValid())
            {
                return;
            }

            // The calculation is kept alive by its tag subscriptions rather than a field. It gets
            // the sampling time current at this moment.
            var calculation = new TEEPCalculation(this.samplingTime, this.GetOutput)
            {
                OEE = this.oeeTag,
                Utilization = this.utilizationTag,
                TEEP = this.teepTag,
            };

            // SetActionInput computes an initial TEEP at once. SetActionResult then provides the
            // throttled path that writes it.
            calculation.SetActionInput(new List<ITag>() { this.oeeTag, this.utilizationTag });
            calculation.SetActionResult(this.teepTag);
        }

        /// <summary>
        /// Validate.
        /// </summary>
        protected bool IsValid()
        {
            // The first failing check returns false: all three names must be filled in, TEEP must
            // name a tag distinct from both inputs, and each name must resolve.
            if (string.IsNullOrWhiteSpace(this.OEE))
            {
                return false;
            }

            if (string.IsNullOrWhiteSpace(this.Utilization))
            {
                return false;
            }

            if (string.IsNullOrWhiteSpace(this.TEEP))
            {
                return false;
            }

            // Trimmed comparison, so TEEP "Oee " and OEE "Oee" are refused as the same tag.
            if (string.Equals(this.TEEP.Trim(), this.OEE.Trim()) || string.Equals(this.TEEP.Trim(), this.Utilization.Trim()))
            {
                return false;
            }

            // The names are resolved as typed, without the trimming used in the comparison.
            this.oeeTag = this.driver.GetTagByName(this.OEE);
            this.utilizationTag = this.driver.GetTagByName(this.Utilization);
            this.teepTag = this.driver.GetTagByName(this.TEEP);

            if (this.oeeTag == null || this.utilizationTag == null || this.teepTag == null)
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
            // Disposes the designer container from InitializeComponent before base cleanup.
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
