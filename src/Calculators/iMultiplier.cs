/*
 * Computes a weighted product of tag values and writes it to a result tag. When the assigned
 * driver raises ConstructionCompleted, the Collection text is parsed into source tags with
 * exponents, and each source tag's value-change event triggers Calculate. Calculate multiplies
 * Scale by every source value raised to its exponent and writes the result asynchronously. Driver,
 * Result and Collection must be set before the driver completes construction, because setup runs
 * only from that event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using QUADANIX.iLEANTools.License;
using QUADANIX.ToolExtensions.ExtensionMethods;
using QUADANIX.ToolExtensions.TagCollection;

namespace QUADANIX.iLEANTools.Calculators
{
    [DefaultProperty("Driver")]
    public class iMultiplier : Component
    {
        public iMultiplier()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adding itself to the container lets the container dispose this component with the
        /// others.
        /// </summary>
        public iMultiplier(IContainer container)
        {
            container.Add(this);

            InitializeComponent();
        }

        private List<CalculatorItem> calculatorItems;
        private ITag tagResult;
        private IContainer components;

        #region Các thuộc tính của Component

        private iDriver driver;
        [Category("QUADANIX Settings"), Description("Select driver object.")]
        public iDriver Driver
        {
            get { return driver; }
            // The handler is unhooked from the previous driver so only the current driver starts
            // setup.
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
        
        [Category("QUADANIX Settings"), Description("Select tag result.")]
        [Editor(typeof(SmartTagEditor), typeof(UITypeEditor))]
        public string Result
        {
            get;
            set;
        }

        [Category("QUADANIX Settings"), Description("List of multiplier factors.")]
        [Editor(typeof(MultiplierSettingsEditor), typeof(UITypeEditor))]
        public string Collection { get; set; } = "";

        [Category("QUADANIX Settings"), Description("Scale of multiplier.")]
        public double Scale { get; set; } = 1;

        #endregion

        #region Các sự kiện

        private void Driver_ConstructionCompleted()
        {
            /*Kiểm tra điều kiện bản quyền*/
            LicenseManagement.Instance.Start();
            if (Collection.Trim() == "")
            {
                return;
            }

            // Setup also stops when the Result name appears anywhere in the Collection text as a
            // substring, so a result tag that is also a source is never wired up.
            if (Result == null || Collection.Contains(Result))
            {
                return;
            }

            tagResult = driver.GetTagByName(Result);

            if (tagResult == null)
            {
                return;
            }

            string[] dataCollection = Collection.Split(new[] { '|' });
            int count = dataCollection.Length;
            if (count == 0)
            {
                return;
            }

            calculatorItems = new List<CalculatorItem>();

            for (int i = 0; i < count; i++)
            {
                // Entries without exactly two parts, with an unknown tag or with an unparsable
                // exponent are skipped without notice.
                string[] item = dataCollection[i].Split(new[] { '&' });
                if (item.Length == 2)
                {
                    ITag tag = driver.GetTagByName(item[0]);
                    if (tag != null && double.TryParse(item[1], out double factor))
                    {
                        calculatorItems.Add(new CalculatorItem { Data = tag, Scale = factor });

                        // Each subscribed tag recomputes the whole product whenever its value
                        // changes.
                        tag.TagValueChanged += (s, e) => { Calculate(); };
                    }
                }
            }
            
            Calculate();
        }

        private void Calculate()
        {
            // With Scale 2, A=3 with exponent 2 and B=4 with exponent 0.5, the result is 2·9·2 =
            // 36.
            double product = Scale;
            try
            {
                foreach (var item in calculatorItems)
                {
                    // If any source value is not numeric, nothing is written and the result tag
                    // keeps its last value.
                    if (!double.TryParse(item.Data.Value, out double itemValue))
                    {
                        return;
                    }

                    product *= Math.Pow(itemValue, item.Scale);
                }

                tagResult.ASynWrite(product.ToString());
            }
            catch (Exception)
            {
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the container that Dispose releases.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
