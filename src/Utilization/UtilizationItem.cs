/*
 * Variant of the utilization formula that does not use CalculationBase. Init hooks change events
 * on all three tags, and each event recomputes the result and writes it straight to UtilizationTag
 * with ASynWrite, with no sampling-time throttling.
 */
namespace QUADANIX.iLEANTools.Utilization
{
    using System;
    using System.Windows.Forms;

    public class UtilizationItem
    {
        public ITag OperatingDaysPerYearTag { get; set; }

        public ITag OperatingHoursPerDayTag { get; set; }

        public ITag UtilizationTag { get; set; }

        public void Init(Func<double, string> getOutput)
        {
            // If any tag is unset, Init subscribes nothing, so tags assigned later take effect
            // only after another Init call.
            if (this.IsNotValid())
                return;

            // Each lambda captures getOutput, so the formatter passed to Init is used for every
            // later event.
            this.OperatingDaysPerYearTag.TagValueChanged += (sender, e) => this.Update(getOutput);
            this.OperatingHoursPerDayTag.TagValueChanged += (sender, e) => this.Update(getOutput);
            this.UtilizationTag.TagValueChanged += (sender, e) => this.Update(getOutput);
        }

        public void Update(Func<double, string> getOutput)
        {
            if (this.IsNotValid())
                return;

            double operatingDaysPerYear;
            double operatingHoursPerDay;

            if (!double.TryParse(this.OperatingDaysPerYearTag.Value, out operatingDaysPerYear) || !double.TryParse(this.OperatingHoursPerDayTag.Value, out operatingHoursPerDay))
            {
                return;
            }

            var result = operatingHoursPerDay * operatingDaysPerYear / 8760;
            // Same formula as UtilizationCalculation: 250 days and 16 hours give 4000 / 8760 ≈
            // 0.457, clamped at 0 before formatting.
            this.UtilizationTag.ASynWrite(getOutput(result < 0 ? 0 : result));
        }

        public bool IsNotValid()
        {
            return this.OperatingDaysPerYearTag == null || this.OperatingHoursPerDayTag == null || this.UtilizationTag == null;
        }
    }
}
