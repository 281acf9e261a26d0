/*
 * Parses pipe-separated "triggerTag&triggerValue&targetTag&targetValue" entries into ConvertItem
 * objects and resolves both tag names through the driver. Entries without exactly four fields,
 * with the same trigger and target name, or naming an unknown tag are skipped. As with any yield
 * iterator, the lookups rerun on each enumeration.
 */
namespace QUADANIX.iLEANTools.DataConverter
{
    using QUADANIX.ToolExtensions.ExtensionMethods;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    public static class DataConverterItemFactory
    {
        public static IEnumerable<ConvertItem> Get(iDriver driver, string collection)
        {
            if (string.IsNullOrWhiteSpace(collection))
                yield break;

            var dataSerialization = collection.Split('|');
            var countItems = dataSerialization.Length;
            if (countItems == 0)
                yield break;
            for (var index = 0; index < countItems; index++)
            {
                var data = dataSerialization[index].Split('&');
                // Example: "Start&1&Mode&Run" gives TriggerTag Start, TriggerValue "1", TargetTag
                // Mode and TargetValue "Run".
                if (data.Length != 4)
                {
                    continue;
                }

                // Only the tag names are trimmed. Both values are stored as written, and
                // DataConverterCalculation trims TriggerValue itself when comparing.
                var triggerTagName = data[0].Trim();
                var targetTagName = data[2].Trim();

                // Names are compared after trimming, so " A " as trigger and "A" as target count
                // as the same tag and are rejected.
                if (string.Equals(triggerTagName, targetTagName))
                    continue;

                var triggerTag = driver.GetTagByName(triggerTagName);
                var targetTag = driver.GetTagByName(targetTagName);

                if (triggerTag == null || targetTag == null) 
                {
                    continue;
                }

                yield return new ConvertItem
                {
                    TriggerTag = triggerTag,
                    TargetTag = targetTag,
                    TriggerValue = data[1],
                    TargetValue = data[3],
                };
            }
        }
    }
}
