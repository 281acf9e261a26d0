/*
 * Multiplies three factor tags into one product and writes it, through a caller-supplied
 * formatter, to a result tag whenever any factor changes. Tags must be assigned before Init, which
 * otherwise subscribes nothing. Each further Init call adds another set of handlers, so one change
 * then runs Update more than once.
 */
using System;

namespace QUADANIX.iLEANTools.OEE
{
    public class OEEItem
    {
        public ITag AvailabilityTag { get; set; }
        public ITag PerformanceTag { get; set; }
        public ITag QualityTag { get; set; }
        public ITag OEETag { get; set; }

        public void Init(Func<double, string> getOutput)
        {
            if (IsNotValid()) return;
            AvailabilityTag.TagValueChanged += (object sender, TagValueEventArgs e) => Update(getOutput);
            PerformanceTag.TagValueChanged += (object sender, TagValueEventArgs e) => Update(getOutput);
            QualityTag.TagValueChanged += (object sender, TagValueEventArgs e) => Update(getOutput);
        }

        public void Update(Func<double, string> getOutput)
        {
            if (IsNotValid()) return;
            double availability, performance, quality;
            // If any input fails to parse, the result tag is left untouched.
            if (!Double.TryParse(AvailabilityTag.Value, out availability) || !Double.TryParse(PerformanceTag.Value, out performance) ||
                !Double.TryParse(QualityTag.Value, out quality)) return;
            // For example, 0.9 × 0.8 × 0.95 gives 0.684. There is no divisor, so no zero check is
            // needed, and only negative products are raised to 0.
            var oee = availability * performance * quality;
            OEETag.ASynWrite(getOutput(oee < 0 ? 0 : oee));
        }

        public bool IsNotValid()
        {
            return (AvailabilityTag == null || PerformanceTag == null || QualityTag == null || OEETag == null);
        }
    }

}
