/*
 * Designer component that links a QualityCalculation to the good-pieces, total-pieces and quality
 * tags named in the property grid. Setup waits for the driver's ConstructionCompleted. IsValid
 * then checks and resolves the names, the calculation subscribes to both input tags, and the
 * quality tag receives the formatted ratio. The output is written at most once per SamplingTime,
 * scaled and rounded by the inherited iScaleBase settings.
 */
namespace QUADANIX.iLEANTools.Quality
{
    using QUADANIX.iLEANTools.Common;
    using QUADANIX.iLEANTools.Quality;
    using QUADANIX.ToolExtensions.ExtensionMethods;
    using QUADANIX.ToolExtensions.TagCollection;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.Windows.Forms;

    [DefaultProperty("Driver")]
    [ToolboxItem(true)]
    public class iQuality : iScaleBase
    {
        private ITag goodPiecesTag;

        private ITag totalPiecesTag;

        private ITag qualityTag;

        [Category("QUADANIX Settings")]
        [Description("Select tag of good pieces.")]
        [Editor(typeof(SmartTagEditor), typeof(UITypeEditor))]
        public string GoodPieces { get; set; }

        [Category("QUADANIX Settings")]
        [Description("Select tag of total pieces.")]
        [Editor(typeof(SmartTagEditor), typeof(UITypeEditor))]
        public string TotalPieces { get; set; }

        [Category("QUADANIX Settings")]
        [Description("Select tag of quality.")]
        [Editor(typeof(SmartTagEditor), typeof(UITypeEditor))]
        public string Quality { get; set; }

        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        public iQuality()
        {
            // Init objects
            InitializeComponent();
        }

        /// <summary>
        /// Joining the container lets the hosting form dispose this component together with the
        /// rest.
        /// </summary>
        public iQuality(IContainer container)
        {
            /// Required for Windows.Forms Class Composition Designer support
            container.Add(this);

            // Init objects
            InitializeComponent();
        }

        protected override void Driver_ConstructionCompleted()
        {
            base.Driver_ConstructionCompleted();

            // The tag fields used below are filled only by IsValid, so it must run before the
            // calculation is built. A false result leaves the component inactive.
            if (!IsValid())
            {
                return;
            }

            // The calculation is referenced only by the handlers it registers on the tags, not by
            // a field. It receives the sampling time as it is now.
            var calculation = new QualityCalculation(this.samplingTime, this.GetOutput)
            {
                GoodPieces = this.goodPiecesTag,
                TotalPieces = this.totalPiecesTag,
                Quality = this.qualityTag,
            };

            // An initial quality value is calculated here. It reaches the quality tag only through
            // the throttled callback set up by SetActionResult.
            calculation.SetActionInput(new List<ITag>() { this.goodPiecesTag, this.totalPiecesTag });
            calculation.SetActionResult(this.qualityTag);
        }

        /// <summary>
        /// Validate.
        /// </summary>
        protected bool IsValid()
        {
            // Each check returns false at the first failure: three names are required, the output
            // name must differ from both inputs, and the driver must know all three tags.
            if (string.IsNullOrWhiteSpace(this.GoodPieces))
            {
                return false;
            }

            if (string.IsNullOrWhiteSpace(this.TotalPieces))
            {
                return false;
            }

            if (string.IsNullOrWhiteSpace(this.Quality))
            {
                return false;
            }

            // Trimmed comparison: Quality "Total " against TotalPieces "Total" counts as the same
            // tag and fails validation.
            if (string.Equals(this.Quality.Trim(), this.GoodPieces.Trim()) || string.Equals(this.Quality.Trim(), this.TotalPieces.Trim()))
            {
                return false;
            }

            // These lookups pass the names untrimmed, unlike the comparison above.
            this.goodPiecesTag = this.driver.GetTagByName(this.GoodPieces);
            this.totalPiecesTag = this.driver.GetTagByName(this.TotalPieces);
            this.qualityTag = this.driver.GetTagByName(this.Quality);

            if (this.goodPiecesTag == null || this.totalPiecesTag == null || this.qualityTag == null)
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
            // Disposes the designer container created in InitializeComponent before base disposal.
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
