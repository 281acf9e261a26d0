/*
 * Multiplies the OEE and utilization tag values and writes the product to the TEEP tag. Setup
 * waits for the driver's ConstructionCompleted event. It then resolves the three named tags,
 * subscribes to changes of the two inputs and makes one immediate calculation. Every later change
 * of either input recalculates from both current values.
 */
using QUADANIX;
using QUADANIX.ToolExtensions.ExtensionMethods;
using QUADANIX.ToolExtensions.TagCollection;
using QUADANIX.iLEANTools.License;
using System.ComponentModel;
using System.Drawing.Design;

namespace LeanTools.TEEP
{
    [DefaultProperty("Driver")]
    public class iTEEP : Component
    {
        [Category("QUADANIX Settings")]
        [Description("Select driver object.")]
        public iDriver Driver
        {
            get
            {
                return driver;
            }
            // Unsubscribing first means reassigning the driver never leaves a handler on an old
            // driver, or a second handler on the same driver.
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

        public iTEEP()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Registering with the container lets that container dispose this component.
        /// </summary>
        public iTEEP(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        ITag tagOEE;
        ITag tagUtilization;
        ITag tagTEEP;
        iDriver driver;
        IContainer components;

        void Driver_ConstructionCompleted()
        {
            // Start up license module for LeanTools...
            LicenseManagement.Instance.Start();

            // Setup stops unless all three names are set and the trimmed TEEP name differs from
            // both inputs.
            if (TEEP == null || OEE == null || Utilization == null || TEEP.Trim() == OEE.Trim() || TEEP.Trim() == Utilization.Trim())
                return;

            tagOEE = driver.GetTagByName(OEE);
            tagUtilization = driver.GetTagByName(Utilization);
            tagTEEP = driver.GetTagByName(TEEP);

            // If the driver has no tag of a given name, the component stays inactive.
            if (tagOEE == null || tagUtilization == null || tagTEEP == null)
                return;

            // Each input change recomputes from both tags' current values, not from the event
            // arguments.
            tagOEE.TagValueChanged += (sender, e) => 
            {
                UpdateTEEP();
            };

            tagUtilization.TagValueChanged += (sender, e) => 
            {
                UpdateTEEP();
            };

            UpdateTEEP();
        }

        void UpdateTEEP()
        {
            double oee, utilization;
            // A non-numeric input leaves the TEEP tag at its last value.
            if (!double.TryParse(tagOEE.Value, out oee) || !double.TryParse(tagUtilization.Value, out utilization))
                return;

            // There is no divisor, so no zero check is needed; for example, 0.85 * 0.5 = 0.425.
            double teep = oee * utilization;

            // The product is negative only when exactly one input is negative, and such results
            // are not written.
            if (teep < 0.0)
                return;

            tagTEEP.ASynWrite(teep.ToString());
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
