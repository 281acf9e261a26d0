/*
 * Writes a fixed value instead of computing one. On each throttled update, if the trigger tag's
 * trimmed value equals the trimmed TriggerValue, TargetValue becomes resultValue and the base
 * class writes it; otherwise nothing is written.
 */
namespace QUADANIX.iLEANTools.DataConverter
{
    using QUADANIX.iLEANTools.Common;
    using System;
    using System.Windows.Forms;

    public class DataConverterCalculation : CalculationBase
    {
        public ConvertItem Item { get; set; }

        public DataConverterCalculation(uint samplingTime)
            : base(samplingTime)
        {
        }

        protected override void Update()
        {
            // A trigger tag reading of " 1 " matches a TriggerValue of "1".
            if (string.Equals(this.Item.TriggerTag.Value.Trim(), this.Item.TriggerValue.Trim()))
            {
                this.resultValue = this.Item.TargetValue;
                base.Update();
            }
        }
    }
}
