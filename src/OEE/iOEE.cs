/*
 * Computes an OEE figure as the product of three driver tags and writes it to a fourth tag.
 * Assigning Driver moves the ConstructionCompleted subscription to the new driver. When that event
 * fires, the component starts license management, checks the four tag names, resolves them to tags
 * and subscribes to value changes of the three inputs. It then writes an initial result, and after
 * that each input change recomputes and writes the product asynchronously.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using QUADANIX.ToolExtensions;
using QUADANIX.ToolExtensions.ExtensionMethods;
using System.ComponentModel.Design;

namespace QUADANIX.iLEANTools.OEE
{   
    [DefaultProperty("Driver")]
    public class iOEE : Component
    {
        #region Properties
        [Category("QUADANIX Settings"), Description("Select driver object.")]

        public iDriver Driver
        {
            get { return driver ; }
            // Unhooks the old driver before hooking the new one, so a replaced driver no longer
            // triggers tag resolution. Assigning the same driver again leaves exactly one
            // subscription.
            set
            {
                if (driver != null) driver.ConstructionCompleted -= Driver_ConstructionCompleted;
                driver = value;
                if (driver != null) driver.ConstructionCompleted += Driver_ConstructionCompleted;
            }
        }

        [Category("QUADANIX Settings"), Description("Select tag of availability.")]
        [Editor(typeof(QUADANIX.ToolExtensions.TagCollection.SmartTagEditor), typeof(UITypeEditor))]
        public string Availability
        { get; set; }
     
        [Category("QUADANIX Settings"), Description("Select tag of performance.")]
        [Editor(typeof(QUADANIX.ToolExtensions.TagCollection.SmartTagEditor), typeof(UITypeEditor))]
        public string Performance
        { get; set; }

        [Category("QUADANIX Settings"), Description("Select tag of quality.")]
        [Editor(typeof(QUADANIX.ToolExtensions.TagCollection.SmartTagEditor), typeof(UITypeEditor))]
        public string Quality
        { get; set; }

        [Category("QUADANIX Settings"), Description("Select tag of (O)verall (E)quipment (E)ffectiveness.")]
        [Editor(typeof(QUADANIX.ToolExtensions.TagCollection.SmartTagEditor), typeof(UITypeEditor))]
        public string OEE
        { get; set; }
        #region Driver

        /// <summary>
        /// These stay null until construction completes and every check passes, and UpdateOEE runs
        /// only after all four are set.
        /// </summary>
        ITag tagAvailability;
        ITag tagPerformance;
        ITag tagQuality;
        ITag tagOEE;

        private iDriver driver;
        #endregion
        #endregion

        private System.ComponentModel.IContainer components;

        public iOEE()
        {
            InitializeComponent();
        }

        public iOEE(IContainer container)
        {
            container.Add(this);

            InitializeComponent();
        }


        private void Driver_ConstructionCompleted()
        {
            QUADANIX.iLEANTools.License.LicenseManagement.Instance.Start();

            // Writing OEE into one of its own inputs would change that input tag, and each input
            // change triggers another write, so such a configuration is rejected, as is one with
            // any of the four tag names left unset (null).
            if (OEE == null || Availability == null || this.Performance == null || this.Quality == null || OEE.Trim() == Availability.Trim() || OEE.Trim() == this.Performance.Trim() || OEE.Trim() == this.Quality.Trim()) return;

            tagAvailability = driver.GetTagByName(Availability);
            tagPerformance = driver.GetTagByName(this.Performance);
            tagQuality = driver.GetTagByName(this.Quality);
            tagOEE = driver.GetTagByName(OEE);

            // If any name fails to resolve, no handlers are attached, so OEE is never computed.
            if (tagAvailability == null || tagPerformance == null || tagQuality == null || tagOEE == null) return;

            tagAvailability.TagValueChanged += (sender, e) => { UpdateOEE(); };
            tagPerformance.TagValueChanged += (sender, e) => { UpdateOEE(); };
            tagQuality.TagValueChanged += (sender, e) => { UpdateOEE(); };

            UpdateOEE();
        }

        private void UpdateOEE()
        {
            double availability, performance, quality;

            // If any input doesn't parse as a number under the current culture, nothing is written
            // and the OEE tag keeps its last value.
            if (!double.TryParse(tagAvailability.Value, out availability) || !double.TryParse(tagPerformance.Value, out performance) || !double.TryParse(tagQuality.Value, out quality)) return;

            // Example: 0.9 × 0.95 × 0.99 gives about 0.846. Inputs given as percents (90, 95, 99)
            // give 846450, because no scaling is applied.
            double oee = availability * performance * quality;

            // A negative product, which comes from an odd number of negative inputs, is skipped
            // rather than written.
            if (oee < 0.0) return;

            // ToString formats with the current culture, the same culture double.TryParse uses
            // when reading the inputs.
            tagOEE.ASynWrite(oee.ToString());
        }
        #region Component Designer generated code


        /// <summary>
        /// Required by Designer
        /// </summary> 
        protected override void Dispose(bool disposing)
        {
            // The components container is released only on explicit disposal, while base.Dispose
            // runs in both cases.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
