/*
 * Sums weighted tag readings. Each Calculate pass adds Data value times Scale for every item whose
 * value parses as a double, then formats the sum through getOutput into resultValue, which
 * CalculationBase later writes out on its throttled update.
 */
namespace QUADANIX.iLEANTools.Calculators
{
    using QUADANIX.iLEANTools.Common;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    public class AdderCalculation : CalculationBase
    {
        public IEnumerable<CalculationItem> CalculationItems { get; set; }

        public ITag Result { get; set; }

        public AdderCalculation(uint samplingTime, Func<double, string> getOutput)
            : base(samplingTime, getOutput)
        {
        }

        protected override void Calculate()
        {
            if (!isActive)
                return;

            var result = 0.0;
            foreach (var item in this.CalculationItems)
            {
                double data;
                // Unparsable readings are skipped rather than ending the pass: items (10, scale
                // 2), ("x", scale 5) and (3, scale -1) give 20 - 3 = 17.
                if (!double.TryParse(item.Data.Value, out data))
                {
                    continue;
                }
                result = result + (data * item.Scale);
            }
            this.resultValue = getOutput(result);
        }
    }
}
