/*
 * Computes total pieces divided by the product of operating time and ideal run rate, and writes it
 * through a caller-supplied formatter to a result tag whenever any of the three inputs changes.
 * Init does nothing unless all four tags are set, and the code applies no unit conversion.
 */
using System;

namespace QUADANIX.iLEANTools.Performance
{
    public class PerformanceItem
    {
        public ITag TotalPiecesTag { get; set; }
        public ITag OperatingTimeTag { get; set; }
        public ITag IdealRunRateTag { get; set; }
        public ITag PerformanceTag { get; set; }

        public void Init(Func<double, string> getOutput)
        {
            if (IsNotValid()) return;
            TotalPiecesTag.TagValueChanged += (object sender, TagValueEventArgs e) => Update(getOutput);
            OperatingTimeTag.TagValueChanged += (object sender, TagValueEventArgs e) => Update(getOutput);
            IdealRunRateTag.TagValueChanged += (object sender, TagValueEventArgs e) => Update(getOutput);
        }

        public void Update(Func<double, string> getOutput)
        {
            if (IsNotValid()) return;
            double total, time, rate;
            if (!Double.TryParse(TotalPiecesTag.Value, out total) || !Double.TryParse(OperatingTimeTag.Value, out time) || !Double.TryParse(IdealRunRateTag.Value, out rate)) return;
            // A zero in either factor would make the divisor zero, so the result is left as it
            // was.
            if (time == 0 || rate == 0) return;

            // For example, 900 pieces with a time of 60 and a rate of 20 gives 900 / 1200 = 0.75.
            var performance = total / (time * rate);
            PerformanceTag.ASynWrite(getOutput(performance < 0 ? 0 : performance));
        }

        public bool IsNotValid()
        {
            return (TotalPiecesTag == null || OperatingTimeTag == null || IdealRunRateTag == null || PerformanceTag == null);
        }
    }

}
