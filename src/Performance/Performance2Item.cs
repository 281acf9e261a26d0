/*
 * Divides an actual quantity by a planned quantity and writes the ratio, formatted by a
 * caller-supplied function, to a result tag whenever either input changes. Init subscribes only
 * when all three tags are set.
 */
using System;

namespace QUADANIX.iLEANTools.Performance
{
    public class Performance2Item
    {
        public ITag ActualQuantityTag { get; set; }
        public ITag PlannedQuantityTag { get; set; }
        public ITag PerformanceTag { get; set; }
        public void Init(Func<double, string> getOutput)
        {
            if (IsNotValid()) return;
            ActualQuantityTag.TagValueChanged += (object sender, TagValueEventArgs e) => Update(getOutput);
            PlannedQuantityTag.TagValueChanged += (object sender, TagValueEventArgs e) => Update(getOutput);
        }

        public void Update(Func<double, string> getOutput)
        {
            if (IsNotValid()) return;
            double actualQuantity, plannedQuantity;
            if (!Double.TryParse(ActualQuantityTag.Value, out actualQuantity) || !Double.TryParse(PlannedQuantityTag.Value, out plannedQuantity)) return;
            // Skipping a zero plan avoids writing an infinite or NaN result, so the old value
            // remains.
            if (plannedQuantity == 0) return;
            // For example, 80 of 100 planned gives 0.8, while 120 of 100 gives 1.2, which is
            // written unclamped.
            var performance = actualQuantity / plannedQuantity;
            PerformanceTag.ASynWrite(getOutput(performance < 0 ? 0 : performance));
        }

        public bool IsNotValid()
        {
            return (ActualQuantityTag == null || PlannedQuantityTag == null || PerformanceTag == null);
        }
    }

}
