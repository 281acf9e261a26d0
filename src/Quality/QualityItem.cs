/*
 * Divides good pieces by total pieces and writes the ratio, via a caller-supplied formatter, to a
 * result tag. Init subscribes to both inputs and also to the result tag itself, so a change of the
 * result tag reruns Update too.
 */
using System;

namespace QUADANIX.iLEANTools.Quality
{
    public class QualityItem
    {
        public ITag GoodPiecesTag { get; set; }
        public ITag TotalPiecesTag { get; set; }
        public ITag QualityTag { get; set; }

        public void Init(Func<double, string> getOutput)
        {
            if (IsNotValid()) return;
            GoodPiecesTag.TagValueChanged += (object sender, TagValueEventArgs e) => Update(getOutput);
            TotalPiecesTag.TagValueChanged += (object sender, TagValueEventArgs e) => Update(getOutput);
            QualityTag.TagValueChanged += (object sender, TagValueEventArgs e) => Update(getOutput);
        }

        public void Update(Func<double, string> getOutput)
        {
            if (IsNotValid()) return;
            double good, total;
            if (!Double.TryParse(GoodPiecesTag.Value, out good) || !Double.TryParse(TotalPiecesTag.Value, out total)) return;
            // A zero total leaves the result unchanged instead of dividing by zero.
            if (total == 0) return;

            // For example, 95 good of 100 total gives 0.95. Only negative ratios are replaced by
            // 0.
            var quality = good / total;
            QualityTag.ASynWrite(getOutput(quality < 0 ? 0 : quality));
        }

        public bool IsNotValid()
        {
            return (GoodPiecesTag == null || TotalPiecesTag == null || QualityTag == null);
        }
    }

}
