/*
 * Computes the ratio of operating time to planned production time whenever either source tag
 * changes. It writes the ratio, formatted by a caller-supplied function, to a result tag. Tags
 * must be assigned before Init, since Init subscribes nothing if any tag is null.
 */
using System;

namespace QUADANIX.iLEANTools.Availability
{
    public class AvailabilityItem
    {
        public ITag OperatingTimeTag { get; set; }
        public ITag PlannedProductionTimeTag { get; set; }
        public ITag AvailabilityTag { get; set; }

        public void Init(Func<double, string> getOutput)
        {
            if (IsNotValid()) return;
            OperatingTimeTag.TagValueChanged += (object sender, TagValueEventArgs e) => Update(getOutput);
            PlannedProductionTimeTag.TagValueChanged += (object sender, TagValueEventArgs e) => Update(getOutput);
        }

        public void Update(Func<double, string> getOutput)
        {
            if (IsNotValid()) return;
            double operatingTime, plannedProductionTime;
            // If either value fails to parse, nothing is written and the previous result remains.
            if (!Double.TryParse(OperatingTimeTag.Value, out operatingTime) || !Double.TryParse(PlannedProductionTimeTag.Value, out plannedProductionTime)) return;
            if (plannedProductionTime == 0) return;
            // For example, 420 over 480 gives 0.875. Negative ratios are written as 0, while
            // ratios above 1 pass through unclamped.
            var availability = operatingTime / plannedProductionTime;
            AvailabilityTag.ASynWrite(getOutput(availability < 0 ? 0 : availability));
        }

        public bool IsNotValid()
        {
            return (OperatingTimeTag == null || PlannedProductionTimeTag == null || AvailabilityTag == null);
        }
    }

}
