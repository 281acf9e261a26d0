/*
 * Derives performance as total pieces over the product of operating time and ideal run rate,
 * clamped at 0 and formatted through getOutput. An unparsable reading, or a time or rate of 0,
 * skips the pass and keeps the previous resultValue.
 */
namespace QUADANIX.iLEANTools.Performance
{
    using QUADANIX.iLEANTools.Common;
    using System;
    using System.Windows.Forms;

    public class PerformanceCalculation : CalculationBase
    {
        public ITag TotalPieces { get; set; }

        public ITag OperatingTime { get; set; }

        public ITag IdealRunRate { get; set; }

        public ITag Performance { get; set; }

        public PerformanceCalculation(uint samplingTime, Func<double, string> getOutput)
            : base(samplingTime, getOutput)
        {
        }

        protected override void Calculate()
        {
            if (!isActive)
                return;

            double totalPieces;
            double operatingTime;
            double idealRunRate;

            if (!double.TryParse(this.TotalPieces.Value, out totalPieces) || !double.TryParse(this.OperatingTime.Value, out operatingTime) || !double.TryParse(this.IdealRunRate.Value, out idealRunRate))
            {
                return;
            }

            // Either factor at 0 would make the divisor 0. Example: 900 pieces, operating time 8
            // and run rate 125 give 900 / 1000 = 0.9.
            if (operatingTime == 0 || idealRunRate == 0)
                return;

            var result = totalPieces / (operatingTime * idealRunRate);
            this.resultValue = getOutput(result < 0 ? 0 : result);
        }
    }
}
