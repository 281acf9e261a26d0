/*
 * Writes the quality ratio goodPieces / totalPieces to an output tag whenever either input tag
 * changes. Tag names are set in the designer. Setup waits for the assigned driver's
 * ConstructionCompleted event, then resolves and caches the three tags, subscribes to the two
 * inputs and computes once. UpdateQuality depends on the cached tags, so it runs only after setup
 * has found all of them.
 */
using QUADANIX;
using QUADANIX.ToolExtensions.ExtensionMethods;
using QUADANIX.ToolExtensions.TagCollection;
using QUADANIX.iLEANTools.License;
using System.ComponentModel;
using System.Drawing.Design;

namespace LeanTools.Quality
{
    [DefaultProperty("Driver")]
    public class iQuality : Component
    {
        [Category("QUADANIX Settings")]
        [Description("Select driver object.")]
        public iDriver Driver
        {
            get
            {
                return driver;
            }
            // Moves the completion handler from the old driver to the new one, so only the current
            // driver can start setup.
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

        public iQuality()
        {
            InitializeComponent();
        }

        public iQuality(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        /// <summary>
        /// These are set only by Driver_ConstructionCompleted and stay null if a name is missing or
        /// unknown.
        /// </summary>
        ITag tagGoodPieces;
        ITag tagTotalPieces;
        ITag tagQuality;
        iDriver driver;
        IContainer components;

        void Driver_ConstructionCompleted()
        {
            // Start up license module for LeanTools...
            LicenseManagement.Instance.Start();

            // Names are compared after trimming and with case sensitivity, so an output name equal
            // to an input name stops setup.
            if (Quality == null || GoodPieces == null || TotalPieces == null || Quality.Trim() == GoodPieces.Trim() || Quality.Trim() == TotalPieces.Trim())
                return;

            tagGoodPieces = driver.GetTagByName(GoodPieces);
            tagTotalPieces = driver.GetTagByName(TotalPieces);
            tagQuality = driver.GetTagByName(Quality);

            if (tagGoodPieces == null || tagTotalPieces == null || tagQuality == null)
                return;

            tagGoodPieces.TagValueChanged += (sender, e) => 
            {
                UpdateQuality();
            };

            tagTotalPieces.TagValueChanged += (sender, e) => 
            {
                UpdateQuality();
            };

            // Initial calculation from the values already present in the tags.
            UpdateQuality();
        }

        void UpdateQuality()
        {
            double goodPieces, totalPieces;
            if (!double.TryParse(tagGoodPieces.Value, out goodPieces) || !double.TryParse(tagTotalPieces.Value, out totalPieces))
                return;

            // A zero total would divide by zero, so nothing is written.
            if (totalPieces == 0.0)
                return;

            // Example: 475 good out of 500 total gives 0.95. Only negative results are rejected,
            // so a value above 1.0 is still written.
            double quality = goodPieces / totalPieces;

            if (quality < 0.0)
                return;

            tagQuality.ASynWrite(quality.ToString());
        }

        /// <summary>
        /// Disposes the container created in InitializeComponent before the base cleanup.
        /// </summary>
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
