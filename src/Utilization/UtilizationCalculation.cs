/*
 * Computes utilization as operating hours per day times operating days per year over 8760, the
 * hours in a 365-day year. The result is clamped at 0 and formatted through getOutput, and an
 * unparsable reading keeps the previous resultValue.
 */
namespace QUADANIX.iLEANTools.Utilization
{
    using QUADANIX.iLEANTools.Common;
    using System;
    using System.Windows.Forms;

    public class UtilizationCalculation : CalculationBase
    {
        public ITag OperatingDaysPerYear { get; set; }

        public ITag OperatingHoursPerDay { get; set; }

        public ITag Utilization { get; set; }

        public UtilizationCalculation(uint samplingTime, Func<double, string> getOutput)
            : base(samplingTime, getOutput)
        {
        }

        protected override void Calculate()
        {
            if (!isActive)
                return;

            double operatingDaysPerYear;
            double operatingHoursPerDay;

            if (!double.TryParse(this.OperatingDaysPerYear.Value, out operatingDaysPerYear) || !double.TryParse(this.OperatingHoursPerDay.Value, out operatingHoursPerDay))
            {
                return;
            }

            // Example: 16 hours a day on 250 days gives 4000 / 8760 ≈ 0.457.
            var result = operatingHoursPerDay * operatingDaysPerYear / 8760;
            this.resultValue = getOutput(result < 0 ? 0 : result);
        }
    }
}
