/*
 * Multiplies the availability, performance and quality readings into an OEE figure, clamps a
 * negative product to 0, and formats it through getOutput. If any reading fails to parse, the pass
 * ends and the previous resultValue remains.
 */
using QUADANIX.iLEANTools.Common;
using System;
using System.Windows.Forms;

namespace QUADANIX.iLEANTools.OEE
{
    public class OEECalculation : CalculationBase
    {
        public ITag Availability { get; set; }
        public ITag Performance { get; set; }
        public ITag Quality { get; set; }
        public ITag OEE { get; set; }

        public OEECalculation(uint samplingTime, Func<double, string> getOutput)
            : base(samplingTime, getOutput)
        {
        }

        protected override void Calculate()
        {
            if (!isActive)
                return;

            double availability;
            double performance;
            double quality;
            if (!double.TryParse(this.Availability.Value, out availability) || !double.TryParse(this.Performance.Value, out performance) || !double.TryParse(this.Quality.Value, out quality))
            {
                return;
            }

            // Example: 0.9 × 0.95 × 0.8 = 0.684, which GetOutput with Scale 100 and DecimalPlaces
            // 1 shows as "68.4".
            var result = availability * performance * quality;
            this.resultValue = this.getOutput(result < 0 ? 0 : result);
        }
    }
}
