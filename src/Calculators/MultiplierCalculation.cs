/*
 * Computes a product of powers. Starting from 1, each item's parsed value is raised to its Scale
 * and multiplied in, and the product is formatted through getOutput into resultValue for the base
 * class to publish.
 */
namespace QUADANIX.iLEANTools.Calculators
{
    using QUADANIX.iLEANTools.Common;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    public class MultiplierCalculation : CalculationBase
    {
        public IEnumerable<CalculationItem> CalculationItems { get; set; }

        public ITag Result { get; set; }

        public MultiplierCalculation(uint samplingTime, Func<double, string> getOutput)
            : base(samplingTime, getOutput)
        {
        }

        protected override void Calculate()
        {
            if (!isActive)
                return;

            var result = 1.0;
            foreach (var item in this.CalculationItems)
            {
                double data;
                // One unparsable reading abandons the whole pass and leaves the previous
                // resultValue. Readings 4 (scale 0.5) and 3 (scale 2) give 2 × 9 = 18, and an
                // empty item list gives 1.
                if (!double.TryParse(item.Data.Value, out data))
                {
                    return;
                }
                result = result * Math.Pow(data, item.Scale);
            }
            this.resultValue = getOutput(result);
        }
    }
}
