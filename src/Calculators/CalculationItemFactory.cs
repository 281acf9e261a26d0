/*
 * Parses a pipe-separated list of "tagName&scale" entries into CalculationItem objects, resolving
 * each name through the driver and dropping entries that are malformed, name an unknown tag or
 * carry an unparsable scale.
 */
namespace QUADANIX.iLEANTools.Calculators
{
    using QUADANIX.ToolExtensions.ExtensionMethods;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    public static class CalculationItemFactory
    {
        public static IEnumerable<CalculationItem> Get(iDriver driver, string collection)
        {
            // Because of yield return, the parsing and driver lookups run each time the returned
            // sequence is enumerated, not when Get is called. Example: "Tag1&2|Bad|Tag2&-0.5"
            // yields two items, since "Bad" has no '&'.
            if (string.IsNullOrWhiteSpace(collection))
                yield break;

            var dataSerialization = collection.Split('|');
            var countItems = dataSerialization.Length;
            if (countItems == 0)
                yield break;
            for (var index = 0; index < countItems; index++)
            {
                var item = dataSerialization[index].Split('&');
                if (item.Length != 2)
                {
                    continue;
                }

                ITag data = driver.GetTagByName(item[0]);
                double scale;

                if (data == null || !double.TryParse(item[1], out scale))
                {
                    continue;
                }

                yield return new CalculationItem
                {
                    Data = data,
                    Scale = scale
                };
            }
        }
    }
}
