/*
 * Multiplies the OEE and utilization readings into TEEP, clamped at 0 and formatted through
 * getOutput. If either reading fails to parse, the previous resultValue stays.
 */
using QUADANIX.iLEANTools.Common;
using System;
using System.Windows.Forms;

namespace QUADANIX.iLEANTools.TEEP
{
    public class TEEPCalculation : CalculationBase
    {
        public ITag OEE { get; set; }

        public ITag Utilization { get; set; }

        public ITag TEEP { get; set; }

        public TEEPCalculation(uint samplingTime, Func<double, string> getOutput)
            : base(samplingTime, getOutput)
        {
        }
        protected override void Calculate()
        {
            if (!isActive)
                return;

            double oee;
            double utilization;
            if (!double.TryParse(this.OEE.Value, out oee) || !double.TryParse(this.Utilization.Value, out utilization))
            {
                return;
            }

            // Example: OEE 0.684 and utilization 0.5 give 0.342.
            var result = oee * utilization;
            this.resultValue = getOutput(result < 0 ? 0 : result);
        }
    }
}
