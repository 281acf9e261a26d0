/*
 * Base designer component that holds the driver and the sampling time. Setting Driver moves the
 * ConstructionCompleted subscription from the old driver to the new one, so derived components
 * build their calculations only after the driver finishes constructing.
 */
namespace QUADANIX.iLEANTools.Common
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    [ToolboxItem(false)]
    public class iBase : Component
    {
        protected DateTime lastUpdateTime;

        protected iDriver driver;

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
                // Unhooking first stops a replaced driver from still triggering this component.
                if (driver != null)
                    driver.ConstructionCompleted -= Driver_ConstructionCompleted;
                driver = value;
                if (driver != null)
                    driver.ConstructionCompleted += Driver_ConstructionCompleted;
            }
        }

        protected uint samplingTime = 2000;

        [Category("QUADANIX Settings")]
        [Description("Sampling time (ms).")]
        public uint SamplingTime
        {
            get
            {
                return samplingTime;
            }

            set
            {
                // A smaller value is ignored rather than clamped, so setting 500 keeps the
                // previous interval, for example 2000.
                if (value < 1000) return; // min 1s
                samplingTime = value;
            }
        }

        protected virtual void Driver_ConstructionCompleted() { }
    }
}
