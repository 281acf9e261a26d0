
/*
 * Writes a fixed value to a target tag whenever the trigger tag changes to exactly the configured
 * trigger value. Init subscribes to the trigger and Update compares and writes.
 */
namespace QUADANIX.iLEANTools.DataConverter
{
    public class ConvertItem
    {
        public ITag TriggerTag { get; set; }
        public ITag TargetTag { get; set; }
        public string TriggerValue { get; set; }
        public string TargetValue { get; set; }

        public void Init()
        {
            if (IsNotValid()) return;
            TriggerTag.TagValueChanged += (object sender, TagValueEventArgs e) => Update();
        }

        public void Update()
        {
            if (IsNotValid()) return;
            // String equality here is ordinal, so "1.0" does not match "1".
            if (TriggerTag.Value == TriggerValue) TargetTag.ASynWrite(TargetValue);
        }

        public bool IsNotValid()
        {
            return (TriggerTag == null || TargetTag == null);
        }
    }

}
