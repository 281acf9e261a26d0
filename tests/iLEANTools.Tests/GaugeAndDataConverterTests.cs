/*
 * Checks the circular gauge's range rules and its link to a tag, and how the data-converter
 * factory, item and calculation select entries and match trigger values. The gauge follows its tag
 * on each write without a task cycle. The converter tests end one cycle after the trigger write.
 */
using System.Linq;
using QUADANIX.iLEANTools.CircularProgress;
using QUADANIX.iLEANTools.DataConverter;
using Xunit;

namespace QUADANIX.iLEANTools.Tests
{
    public class GaugeAndDataConverterTests
    {
        /// <summary>
        /// Maximum is 1 and the minimum is left as set, so 1.5 clamps to 1 and -0.5 to 0, while
        /// "n/a" leaves the 0.25 read at Start.
        /// </summary>
        [Theory]
        [InlineData("1.5", 1)]
        [InlineData("-0.5", 0)]
        [InlineData("n/a", 0.25)]
        public void GaugeClampsItsTagToTheRangeAndIgnoresANonNumber(string value, double expected)
        {
            using (var plant = new Plant("OEE=0.25"))
            using (var gauge = new iCircularProgress { Driver = plant.Driver, TagName = "OEE", Maximum = 1 })
            {
                plant.Start();

                plant.Write("OEE", value);

                Assert.Equal(expected, gauge.Value);
            }
        }

        [Fact]
        public void GaugeRangeNeverEmptiesAndPullsTheValueAlong()
        {
            using (var gauge = new iCircularProgress { Value = 50 })
            {
                // Setting Maximum 0 and then Minimum 100 ends at 0 to 100, not an empty range.
                // Narrowing to 60–70 later pulls Value 50 up to 60, and a set of 80 down to 70.
                gauge.Maximum = 0;
                gauge.Minimum = 100;
                Assert.Equal(new[] { 0d, 100d }, new[] { gauge.Minimum, gauge.Maximum });

                gauge.Minimum = 60;
                Assert.Equal(60, gauge.Value);
                gauge.Maximum = 70;
                gauge.Value = 80;
                Assert.Equal(70, gauge.Value);
            }
        }

        [Fact]
        public void FactorySkipsMalformedSelfTriggeringAndUnknownEntries()
        {
            using (var plant = new Plant("Trigger=0", "Target=", "Other="))
            {
                // Only the first entry survives: the second triggers on its own padded target, the
                // third has no fourth part, and the fourth's trigger tag is unknown. The kept
                // trigger value stays untrimmed.
                var items = DataConverterItemFactory.Get(plant.Driver, "|Trigger& 1 &Target&On|Target&1& Target &x|Trigger&1&Other|Missing&1&Other&y").ToList();

                var item = Assert.Single(items);
                Assert.Same(plant["Target"], item.TargetTag);
                Assert.Equal(" 1 ", item.TriggerValue);
            }
        }

        /// <summary>
        /// Trigger "1" sets both targets; " 1 " sets only the calculation's, whose match is on
        /// trimmed text while the item's is exact; "2" sets neither.
        /// </summary>
        [Theory]
        [InlineData("1", "On", "On")]
        [InlineData(" 1 ", "", "On")]
        [InlineData("2", "", "")]
        public void CalculationWritesOnTheTrimmedTriggerAndItemOnTheExactOne(string trigger, string itemTarget, string calculationTarget)
        {
            using (var plant = new Plant("Trigger=0", "ItemTarget=", "CalcTarget="))
            {
                plant.Start();
                // Init runs after Start, which would otherwise drop the item's handlers.
                DataConverterItemFactory.Get(plant.Driver, "|Trigger&1&ItemTarget&On").Single().Init();
                // The calculation's trigger value is "1 ", so trimming decides whether it fires.
                var calculation = new DataConverterCalculation(2000) { Item = DataConverterItemFactory.Get(plant.Driver, "|Trigger&1 &CalcTarget&On").Single() };
                calculation.SetActionResult(calculation.Item.TargetTag);

                plant.Write("Trigger", trigger);
                plant.Cycle();

                Assert.Equal(new[] { itemTarget, calculationTarget }, new[] { plant["ItemTarget"].Value, plant["CalcTarget"].Value });
            }
        }
    }
}
