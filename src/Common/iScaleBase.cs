/*
 * Adds the Scale and DecimalPlaces settings and the GetOutput formatter that the components pass
 * to their calculations as the getOutput delegate.
 */
namespace QUADANIX.iLEANTools.Common
{
    using System.ComponentModel;

    [ToolboxItem(false)]
    public class iScaleBase : iBase
    {
        [Category("QUADANIX Settings")]
        [Description("Scale of result.")]
        public double Scale { get; set; } = 1.0;

        [Category("QUADANIX Settings")]
        [Description("Number of decimal places. If the value is less than 0, the result will not be rounded")]
        public int DecimalPlaces { get; set; } = -1;

        protected string GetOutput(double value)
        {
            // Scale 100, value 0.8567 and DecimalPlaces 1 give "85.7". The N format also inserts
            // the current culture's group separators, while a negative DecimalPlaces uses plain
            // ToString.
            return this.DecimalPlaces < 0 ? (this.Scale * value).ToString() : (this.Scale * value).ToString($"N{this.DecimalPlaces}");
        }
    }
}
