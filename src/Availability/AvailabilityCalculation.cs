/*
 * Computes availability as operating time divided by planned production time, both parsed from tag
 * values, and stores the ratio as text via the supplied output function.
 */
using System;

namespace QUADANIX.iLEANTools.Availability
{
    public class AvailabilityCalculation : Common.CalculationBase
    {
        public ITag OperatingTime { get; set; }
        public ITag PlannedProductionTime { get; set; }
        public ITag Availability { get; set; }

        public AvailabilityCalculation(uint samplingTime, Func<double, string> getOutput) : base(samplingTime, getOutput)
        {
        }

        protected override void Calculate()
        {
            if (!isActive) return;

            // If either tag value fails to parse, it returns and keeps the previous resultValue.
            if (!double.TryParse(OperatingTime.Value, out var operatingTime) || !double.TryParse(PlannedProductionTime.Value, out var plannedProductionTime)) return;

            // Zero planned time returns early instead of dividing by zero.
            if (plannedProductionTime == 0) return;

            var value = operatingTime / plannedProductionTime;

            // Negative ratios are clamped to 0 (-30/60 gives 0), but values above 1 are not capped
            // (90/60 gives 1.5).
            resultValue = getOutput(value < 0 ? 0 : value);
        }
    }
}
