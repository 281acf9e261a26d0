/*
 * Derives quality as good pieces divided by total pieces, clamped at 0 and formatted through
 * getOutput. Unparsable readings or a total of 0 keep the previous resultValue.
 */
namespace QUADANIX.iLEANTools.Quality
{
    using QUADANIX.iLEANTools.Common;
    using System;
    using System.Windows.Forms;

    public class QualityCalculation : CalculationBase
    {
        public ITag GoodPieces { get; set; }

        public ITag TotalPieces { get; set; }

        public ITag Quality { get; set; }

        public QualityCalculation(uint samplingTime, Func<double, string> getOutput)
            : base(samplingTime, getOutput)
        {
        }

        protected override void Calculate()
        {
            if (!isActive)
                return;

            double goodPieces;
            double totalPieces;

            if (!double.TryParse(this.GoodPieces.Value, out goodPieces) || !double.TryParse(this.TotalPieces.Value, out totalPieces))
            {
                return;
            }

            // Returning here avoids dividing by zero. Example: 95 good out of 100 total gives
            // 0.95.
            if (totalPieces == 0)
                return;

            var result = goodPieces / totalPieces;
            this.resultValue = getOutput(result < 0 ? 0 : result);
        }
    }
}
