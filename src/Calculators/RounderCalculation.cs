/*
 * Passes a single tag's parsed value unchanged to getOutput, so any scaling or rounding comes
 * entirely from that delegate. An unparsable reading leaves the previous resultValue in place.
 */
namespace QUADANIX.iLEANTools.Calculators
{
    using QUADANIX.iLEANTools.Common;
    using System;
    using System.Windows.Forms;

    public class RounderCalculation : CalculationBase
    {
        public ITag Input { get; set; }

        public ITag Result { get; set; }

        public RounderCalculation(uint samplingTime, Func<double, string> getOutput)
            : base(samplingTime, getOutput)
        {
        }

        protected override void Calculate()
        {
            if (!isActive)
                return;

            double data;
            if (!double.TryParse(this.Input.Value, out data))
            {
                return;
            }

            this.resultValue = this.getOutput(data);
        }
    }
}
