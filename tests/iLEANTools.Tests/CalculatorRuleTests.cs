/*
 * Checks the tag arithmetic of the adder, multiplier and rounders, unit conversion through
 * seconds, and the timer's counting, all on a Plant's in-memory tags. Where a component is
 * compared with its calculation, the calculation is built from the same CalculationItemFactory
 * items and joined with JoinToCalc, so both see the same inputs and cycles. Rounders and the time
 * converter write at Start and on input writes, with no task cycle. The timer counts on its own
 * schedule, in real time.
 */
using System.Diagnostics;
using System.Linq;
using System.Threading;
using QUADANIX.iLEANTools.Calculators;
using QUADANIX.iLEANTools.Timer;
using Xunit;

namespace QUADANIX.iLEANTools.Tests
{
    /// <summary>
    /// The rules of the tag arithmetic and of the time tools.
    /// </summary>
    public class CalculatorRuleTests
    {
        /// <summary>
        /// Only A&amp;2 is well formed: B lacks a factor, Missing is no tag, x is no number,
        /// A&amp;1&amp;2 has one part too many, and the trailing bar leaves an empty entry.
        /// </summary>
        private const string Malformed = "|A&2|B|Missing&1|C&x|A&1&2|";

        [Fact]
        public void AdderSkipsMalformedEntriesAndUnknownTagsAndAnUnreadableTermKeepsItsLastSum()
        {
            using (var plant = new Plant("A=5", "B=7", "C=9", "Sum=", "Calc="))
            {
                new iAdder { Driver = plant.Driver, Collection = Malformed, Result = "Sum" };
                plant.Start();
                var items = CalculationItemFactory.Get(plant.Driver, Malformed).ToList();
                var calculation = new AdderCalculation(2000, v => v.ToString()) { CalculationItems = items };
                plant.JoinToCalc(calculation, items.Select(item => item.Data));
                // Both start at 5 × 2 = 10.
                plant.Cycle();
                Assert.Equal(new[] { "10", "10" }, new[] { plant["Sum"].Value, plant["Calc"].Value });

                plant.Write("A", "x");
                plant.Cycle(3000);

                // The component keeps its sum; the calculation counts the unreadable term as 0.
                Assert.Equal(new[] { "10", "0" }, new[] { plant["Sum"].Value, plant["Calc"].Value });
            }
        }

        /// <summary>
        /// In the first row Sum is both the result and a term; in the second row the result names
        /// no tag. Sum must stay 0 in both.
        /// </summary>
        [Theory]
        [InlineData("|A&1|Sum&1")]
        [InlineData("|A&1|B&1")]
        public void AdderWhoseResultIsInItsCollectionOrUnknownStaysIdle(string collection)
        {
            using (var plant = new Plant("A=5", "B=7", "Sum=0"))
            {
                new iAdder { Driver = plant.Driver, Collection = collection, Result = collection.Contains("Sum") ? "Sum" : "Missing" };
                plant.Start();
                plant.Cycle();

                Assert.Equal("0", plant["Sum"].Value);
            }
        }

        [Fact]
        public void MultiplierStartsFromScaleRaisesToExponentsAndAnUnreadableFactorKeepsTheLastProduct()
        {
            using (var plant = new Plant("A=3", "B=4", "Product=", "Calc="))
            {
                // The component gives Scale 2 × 3² × 4^0.5 = 36; the calculation, which has no
                // scale, gives 9 × 2 = 18. Missing&1 and the bare B add nothing to either.
                const string collection = "|A&2|B&0.5|Missing&1|B";
                new iMultiplier { Driver = plant.Driver, Collection = collection, Result = "Product", Scale = 2 };
                plant.Start();
                var items = CalculationItemFactory.Get(plant.Driver, collection).ToList();
                var calculation = new MultiplierCalculation(2000, v => v.ToString()) { CalculationItems = items };
                plant.JoinToCalc(calculation, items.Select(item => item.Data));
                plant.Cycle();
                Assert.Equal(new[] { "36", "18" }, new[] { plant["Product"].Value, plant["Calc"].Value });

                // With B unreadable both keep their last product, unlike the adder's calculation,
                // which counted its unreadable term as 0.
                plant.Write("B", "x");
                plant.Cycle(3000);

                Assert.Equal(new[] { "36", "18" }, new[] { plant["Product"].Value, plant["Calc"].Value });
            }
        }

        /// <summary>
        /// Each row goes through seconds: 2 h = 7200 s = 120 min, and 720 min = 43200 s = 0.5 day.
        /// </summary>
        [Theory]
        [InlineData(TimeType.Hour, TimeType.Minute, 2, 120)]
        [InlineData(TimeType.Day, TimeType.Hour, 1.5, 36)]
        [InlineData(TimeType.Second, TimeType.Minute, 30, 0.5)]
        [InlineData(TimeType.Minute, TimeType.Day, 720, 0.5)]
        [InlineData((TimeType)99, TimeType.Minute, 90, 1.5)] // an unknown unit counts in seconds
        public void TimeConvertersGoThroughSeconds(TimeType from, TimeType to, double value, double expected)
        {
            // The last argument compares to 9 decimal places, allowing for floating-point error in
            // the divisions.
            Assert.Equal(expected, TimeConverterFactory.GetTimeConverter(from).Convert(value, TimeConverterFactory.GetTimeConverter(to)), 9);
        }

        /// <summary>
        /// Update(90) adds 90 seconds, in the item's unit, to Span's 5: 1.5 minutes gives 6.5 and
        /// 0.025 hours gives 5.025. Triggers "0" and "1.0" leave 5, so the trigger is matched as
        /// text, not as a number.
        /// </summary>
        [Theory]
        [InlineData("1", TimeType.Minute, "6.5")]
        [InlineData("1", TimeType.Hour, "5.025")]
        [InlineData("0", TimeType.Minute, "5")]
        [InlineData("1.0", TimeType.Minute, "5")]
        public void TimerItemCountsOnlyWhileTheTriggerEqualsItsValueInItsUnit(string trigger, TimeType unit, string expected)
        {
            using (var plant = new Plant("Run=" + trigger, "Span=5"))
            {
                var item = new TimerItem(new TimerItemParamerter
                {
                    TriggerTag = plant["Run"],
                    TriggerValue = "1",
                    TimeSpanTag = plant["Span"],
                    Converter = TimeConverterFactory.GetTimeConverter(unit),
                }, 5);

                item.Update(90);

                Assert.Equal(expected, plant["Span"].Value);
            }
        }

        [Fact]
        public void TimerTakesOnlyThisPassOffTheNextWaitWhenItsWriteIsSlow()
        {
            using (var plant = new Plant("Run=1", "Secs=0"))
            {
                // No Cycle is called, so counting runs on the timer's own schedule during the 5 s
                // sleep, while every write to Secs stalls for 300 ms in the handler below.
                var timer = new iTimer { Driver = plant.Driver, TimeRate = 1, Collection = "|Run&1&Secs&Second" };
                var elapsed = Stopwatch.StartNew();
                plant.Start();
                plant["Secs"].TagValueChanged += (sender, e) => Thread.Sleep(300);

                Thread.Sleep(5000);
                double counted = double.Parse(plant["Secs"].Value);
                elapsed.Stop();
                plant.Write("Run", "0");

                // Allowing 1 s of slack, the counted seconds must not outrun the measured wall
                // time, even though each write stalls.
                Assert.True(counted <= elapsed.Elapsed.TotalSeconds + 1, $"{counted} s counted in {elapsed.Elapsed.TotalSeconds:0.0} s");
                timer.Dispose();
            }
        }

        /// <summary>
        /// 2.5 → 2 and 3.5 → 4 show rounding half to even; -1.006 at two places keeps its sign.
        /// </summary>
        [Theory]
        [InlineData(2.5, 0, "2")]
        [InlineData(3.5, 0, "4")]
        [InlineData(-1.006, 2, "-1.01")]
        public void RoundersRoundHalfToEvenAndKeepNegatives(double input, int decimals, string expected)
        {
            using (var plant = new Plant("X=" + input, "Y="))
            {
                new iRounders { Driver = plant.Driver, Input = "X", Output = "Y", DecimalPalaces = decimals };
                // No cycle is ended: the rounded value is expected as soon as Start returns.
                plant.Start();

                Assert.Equal(expected, plant["Y"].Value);
            }
        }

        [Fact]
        public void TimeConverterRoundsAfterConvertingAndIgnoresANonNumber()
        {
            using (var plant = new Plant("Seconds=100", "Minutes="))
            {
                // 100 s is 1.666… min, rounded after conversion to 1.7 at one decimal place and
                // expected right after Start.
                new iTimeConverter { Driver = plant.Driver, FromTag = "Seconds", FromType = TimeType.Second, ToTag = "Minutes", ToType = TimeType.Minute, DecimalPalaces = 1 };
                plant.Start();
                Assert.Equal("1.7", plant["Minutes"].Value);

                // An unreadable input is ignored without any cycle, leaving 1.7.
                plant.Write("Seconds", "x");

                Assert.Equal("1.7", plant["Minutes"].Value);
            }
        }
    }
}
