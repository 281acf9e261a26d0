/*
 * Multiplies an OEE value by a utilization value and writes the product, formatted by a
 * caller-supplied function, to a result tag. Update runs on changes to either input and also to
 * the result tag itself.
 */
using System;

namespace QUADANIX.iLEANTools.TEEP
{
    public class TEEPItem
    {
        public ITag OEETag { get; set; }
        public ITag UtilizationTag { get; set; }
        public ITag TEEPTag { get; set; }

        public void Init(Func<double, string> getOutput)
        {
            if (IsNotValid()) return;
            OEETag.TagValueChanged += (object sender, TagValueEventArgs e) => Update(getOutput);
            UtilizationTag.TagValueChanged += (object sender, TagValueEventArgs e) => Update(getOutput);
            TEEPTag.TagValueChanged += (object sender, TagValueEventArgs e) => Update(getOutput);
        }

        public void Update(Func<double, string> getOutput)
        {
            if (IsNotValid()) return;
            double oee, utilization;
            // If either value fails to parse with the current culture, nothing is written.
            if (!Double.TryParse(OEETag.Value, out oee) || !Double.TryParse(UtilizationTag.Value, out utilization)) return;

            // For example, 0.684 × 0.5 gives 0.342.
            var teep = oee * utilization;
            TEEPTag.ASynWrite(getOutput(teep < 0 ? 0 : teep));
        }

        public bool IsNotValid()
        {
            return (OEETag == null || UtilizationTag == null || TEEPTag == null);
        }
    }

}
