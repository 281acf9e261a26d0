/*
 * Derives performance as actual quantity divided by planned quantity, clamped at 0 and formatted
 * through getOutput. Unparsable readings or a planned quantity of 0 leave the previous resultValue
 * unchanged.
 */
namespace QUADANIX.iLEANTools.Performance
{
    using QUADANIX.iLEANTools.Common;
    using System;
    using System.Windows.Forms;

    public class Performance2Calculation : CalculationBase
    {
        public ITag ActualQuantity { get; set; }

        public ITag PlannedQuantity { get; set; }

        public ITag Performance { get; set; }

        public Performance2Calculation(uint samplingTime, Func<double, string> getOutput)
            : base(samplingTime, getOutput)
        {
        }

        protected override void Calculate()
        {
            double actualQuantity;
            double plannedQuantity;
            if (!double.TryParse(this.ActualQuantity.Value, out actualQuantity) || !double.TryParse(this.PlannedQuantity.Value, out plannedQuantity))
            {
                return;
            }

            // Returning here keeps a zero divisor out of the double division, which would
            // otherwise yield Infinity or NaN rather than throw. Example: 450 actual over 500
            // planned gives 0.9.
            if (plannedQuantity == 0)
                return;

            var result = actualQuantity / plannedQuantity;
            this.resultValue = this.getOutput(result < 0 ? 0 : result);
        }
    }
}
