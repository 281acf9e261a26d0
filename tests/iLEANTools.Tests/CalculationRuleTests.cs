/*
 * Checks how the lean components, their calculations and their items handle sampling, unreadable
 * or zero inputs, negative results, and tags that are badly named or left unset. Every test places
 * components on a Plant's in-memory driver before Start. It then writes tags and ends task cycles
 * by hand with chosen time stamps, so sampling times are tested without waiting. Results are read
 * back as the strings held by the output tags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace QUADANIX.iLEANTools.Tests
{
    /// <summary>
    /// The rules that the lean figures rest on: sampling of the scaled components, bad inputs,
    /// negative results, and configurations that leave a component idle.
    /// </summary>
    public class CalculationRuleTests
    {
        /// <summary>
        /// Good=95 of Total=100 at Scale 100 gives "95" on the first cycle. After Good drops to 50,
        /// the second cycle is stamped nextCycleMs later and writes "50" only if the sampling time
        /// has passed: 1500 ms is too soon for 2000 ms but enough for 1000 ms.
        /// </summary>
        [Theory]
        [InlineData(2000u, 1500, false)]
        [InlineData(2000u, 2500, true)]
        [InlineData(1000u, 1500, true)]
        [InlineData(500u, 1500, false)] // below 1000 is ignored: 2000 stays
        public void ScaledResultIsWrittenWhenACycleEndsAtMostOncePerSamplingTime(uint samplingTime, double nextCycleMs, bool isWritten)
        {
            using (var plant = new Plant("Good=95", "Total=100", "Q=0"))
            {
                new Quality.iQuality { Driver = plant.Driver, GoodPieces = "Good", TotalPieces = "Total", Quality = "Q", Scale = 100, SamplingTime = samplingTime };
                // Start alone writes nothing: Q keeps its defined 0 until a task cycle ends.
                plant.Start();
                Assert.Equal("0", plant["Q"].Value);
                plant.Cycle();
                Assert.Equal("95", plant["Q"].Value);

                plant.Write("Good", "50");
                plant.Cycle(nextCycleMs);

                Assert.Equal(isWritten ? "50" : "95", plant["Q"].Value);
            }
        }

        /// <summary>
        /// Writes are name=value pairs joined by ";". "x" is unreadable, a zero divisor leaves no
        /// ratio, and a negative input drives the result below zero. Calculations built through a
        /// scaled component format with one decimal place, hence "0.0"; those built directly and
        /// the items use plain ToString, hence "0".
        /// </summary>
        public static IEnumerable<object[]> BadInputs => new[]
        {
            // family, input writes, then the old component's, the calculation's and the item's
            // result ("kept": the last result stays; "-": the family has no such class)
            new object[] { "Availability", "Op=x", "kept", "kept", "kept" },
            new object[] { "Availability", "Planned=0", "kept", "kept", "kept" },
            new object[] { "Availability", "Op=-420", "kept", "0", "0" },
            new object[] { "Performance", "Time=0", "kept", "kept", "kept" },
            new object[] { "Performance", "Rate=0", "kept", "kept", "kept" },
            new object[] { "Performance", "Pieces=-1", "kept", "0.0", "0" },
            new object[] { "Performance2", "Planned=0", "-", "kept", "kept" },
            new object[] { "Performance2", "Actual=-1", "-", "0.0", "0" },
            new object[] { "Quality", "Total=0", "kept", "kept", "kept" },
            new object[] { "Quality", "Good=-1", "kept", "0.0", "0" },
            new object[] { "OEE", "P=x", "kept", "kept", "kept" },
            new object[] { "OEE", "A=-1", "kept", "0", "0" },
            new object[] { "Utilization", "Days=x", "kept", "kept", "kept" },
            new object[] { "Utilization", "Hours=-1", "kept", "0.0", "0" },
            new object[] { "TEEP", "OEE=-1", "kept", "0.0", "0" },
        };

        [Theory]
        [MemberData(nameof(BadInputs))]
        public void BadInputKeepsTheLastResultAndANegativeOneIsWrittenAsZeroByTheCalculations(string family, string writes, string old, string calculation, string item)
        {
            using (var plant = Plant.Family(family))
            {
                // The first cycle fills Old, Calc and Item with their normal results, so that
                // "kept" can be compared against them. For Performance2, Old is never written and
                // stays empty.
                plant.Cycle();
                var outputs = new[] { "Old", "Calc", "Item" };
                var last = outputs.Select(name => plant[name].Value).ToArray();

                foreach (var write in writes.Split(';').Select(w => w.Split('=')))
                    plant.Write(write[0], write[1]);
                // Stamped 3000 ms on, past the 2000 ms sampling time, so a kept value means the
                // component chose not to write, not that the cycle came too soon.
                plant.Cycle(3000);

                var expected = new[] { old, calculation, item };
                for (int i = 0; i < outputs.Length; i++)
                    Assert.Equal(expected[i] == "kept" || expected[i] == "-" ? last[i] : expected[i], plant[outputs[i]].Value);
            }
        }

        /// <summary>
        /// The output is given the name of an input (Op), a padded name, or a name no tag has; or
        /// the divisor's name points at no tag.
        /// </summary>
        [Theory]
        [InlineData("old", "Op", "Planned")]
        [InlineData("old", " Planned ", "Planned")]
        [InlineData("old", "Missing", "Planned")]
        [InlineData("old", "Result", "Missing")]
        [InlineData("scaled", "Op", "Planned")]
        [InlineData("scaled", "Missing", "Planned")]
        [InlineData("scaled", "Result", "Missing")]
        public void AnOutputNamedLikeAnInputOrAnUnknownTagLeavesTheComponentIdle(string kind, string output, string planned)
        {
            using (var plant = new Plant("Op=420", "Planned=480", "Result=0"))
            {
                if (kind == "old")
                    new Availability.iAvailability { Driver = plant.Driver, OperatingTime = "Op", PlannedProductionTime = planned, Availability = output };
                else
                    new Quality.iQuality { Driver = plant.Driver, GoodPieces = "Op", TotalPieces = planned, Quality = output };
                plant.Start();
                // Written after Start so that a working component would react. Op must still hold
                // 240 afterwards, showing that nothing wrote over it.
                plant.Write("Op", "240");
                plant.Cycle();

                Assert.Equal(new[] { "240", "480", "0" }, new[] { plant["Op"].Value, plant["Planned"].Value, plant["Result"].Value });
            }
        }

        /// <summary>
        /// Each case leaves one of the component's tag names unset. Result must stay 0 after an
        /// input change and a cycle.
        /// </summary>
        [Theory]
        [InlineData("Availability")]
        [InlineData("Performance")]
        [InlineData("Quality")]
        [InlineData("OEE")]
        [InlineData("Utilization")]
        [InlineData("TEEP")]
        [InlineData("TimeConverter")]
        [InlineData("Multiplier")]
        public void AComponentPlacedWithATagNameLeftUnsetStaysIdle(string component)
        {
            using (var plant = new Plant("A=2", "B=4", "Result=0"))
            {
                var driver = plant.Driver;
                switch (component)
                {
                    case "Availability": new Availability.iAvailability { Driver = driver, OperatingTime = "A", Availability = "Result" }; break;
                    case "Performance": new LeanTools.Performance.iPerformance { Driver = driver, TotalPieces = "A", OperatingTime = "B", Performance = "Result" }; break;
                    case "Quality": new LeanTools.Quality.iQuality { Driver = driver, GoodPieces = "A", Quality = "Result" }; break;
                    case "OEE": new OEE.iOEE { Driver = driver, Availability = "A", Performance = "B", OEE = "Result" }; break;
                    case "Utilization": new LeanTools.Utilization.iUtilization { Driver = driver, OperatingDaysPerYear = "A", Utilization = "Result" }; break;
                    case "TEEP": new LeanTools.TEEP.iTEEP { Driver = driver, OEE = "A", TEEP = "Result" }; break;
                    case "TimeConverter": new Timer.iTimeConverter { Driver = driver, FromTag = "A" }; break;
                    // Here the unset name is Result; the collection itself is a single well-formed
                    // entry.
                    default: new Calculators.iMultiplier { Driver = driver, Collection = "|A&1" }; break;
                }
                plant.Start();
                plant.Write("A", "3");
                plant.Cycle();

                Assert.Equal("0", plant["Result"].Value);
            }
        }
    }
}
