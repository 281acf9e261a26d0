/*
 * Exercises each library component end to end against a Plant, which holds named tags given with
 * initial values such as "A=2" and offers a Driver, Write, Start, Cycle and each tag's Value. A
 * typical test configures an old-style component on the driver and sets its Collection through a
 * settings editor's form. It then starts the plant, builds the matching calculation from the same
 * collection and joins it to the Calc tag. Finally it cycles and compares the tag texts. Some
 * components answer a Write directly, others only after Cycle, and the asserts show which.
 */
using System;
using System.Linq;
using System.Threading;
using QUADANIX.iLEANTools.Calculators;
using QUADANIX.iLEANTools.Chart;
using QUADANIX.iLEANTools.CircularProgress;
using QUADANIX.iLEANTools.DataConverter;
using QUADANIX.iLEANTools.License;
using QUADANIX.iLEANTools.Timer;
using Xunit;

namespace QUADANIX.iLEANTools.Tests
{
    /// <summary>
    /// One test a use of the library, each through its classes joined as a host's form joins them
    /// (the lean figures: the old component writing Old, the calculation Calc, the item Item).
    /// </summary>
    public class UsageTests
    {
        /// <summary>
        /// Each row gives the family, the tag writes as "name=value" pairs joined by ';', and the
        /// expected texts of Old, Calc and Item. Calc shows a percentage such as "50.0" where Item
        /// keeps the fraction 0.5, and Performance2 expects Old to stay empty.
        /// </summary>
        [Theory]
        [InlineData("Availability", "Op=240", "0.5", "0.5", "0.5")]
        [InlineData("Performance", "Rate=15", "0.5", "50.0", "0.5")]
        [InlineData("Performance2", "Actual=60", "", "50.0", "0.5")]
        [InlineData("Quality", "Good=50", "0.5", "50.0", "0.5")]
        [InlineData("OEE", "A=0.5", "0.2", "0.2", "0.2")]
        [InlineData("Utilization", "Hours=24;Days=365", "1", "100.0", "1")]
        [InlineData("TEEP", "OEE=0.25", "0.125", "12.5", "0.125")]
        public void LeanFigure(string family, string writes, string old, string calculation, string item)
        {
            using (var plant = Plant.Family(family))
            {
                // Each write is split at '=' into tag and value, so a value cannot itself hold '='
                // or ';'.
                foreach (var write in writes.Split(';').Select(w => w.Split('=')))
                    plant.Write(write[0], write[1]);
                plant.Cycle();

                Assert.Equal(new[] { old, calculation, item }, new[] { plant["Old"].Value, plant["Calc"].Value, plant["Item"].Value });
            }
        }

        [Fact]
        public void WeightedSumWithItsCollectionEditor()
        {
            using (var plant = new Plant("A=2", "B=5", "Sum=0", "Calc=0"))
            {
                // DecimalPlaces 1 is why Sum reads "1.0" while the calculation, formatting with
                // plain ToString, gives "1".
                var adder = new iAdder { Driver = plant.Driver, Result = "Sum", DecimalPlaces = 1 };
                // Starting from the adder's own Collection, the form adds A with scale 3 and B
                // with scale -1, so the weighted sum is 2*3 + 5*(-1) = 1.
                adder.Collection = DesignerHost.Edit(new AdderSettingsEditor(), adder.Collection, form =>
                {
                    form.Type("cbxTagName", "A");
                    form.Type("txtScale", "3");
                    form.Press("btnAddUpdate");
                    form.Type("cbxTagName", "B");
                    form.Type("txtScale", "-1");
                    form.Press("btnAddUpdate");
                    form.Press("btnOK");
                });
                plant.Start();
                var items = CalculationItemFactory.Get(plant.Driver, adder.Collection).ToList();
                var calculation = new AdderCalculation(2000, v => v.ToString()) { CalculationItems = items };
                // The calculation is built from the same serialized collection, and joining feeds
                // it the item tags so that Cycle can recompute.
                plant.JoinToCalc(calculation, items.Select(item => item.Data));
                // Start alone writes nothing to Sum; the first result appears only after Cycle.
                Assert.Equal("0", plant["Sum"].Value);

                plant.Cycle();

                Assert.Equal(new[] { "1.0", "1" }, new[] { plant["Sum"].Value, plant["Calc"].Value });
            }
        }

        [Fact]
        public void ProductWithItsCollectionEditor()
        {
            using (var plant = new Plant("A=3", "B=4", "Product=0", "Calc=0"))
            {
                var multiplier = new iMultiplier { Driver = plant.Driver, Result = "Product", Scale = 2 };
                // The form starts from "|A&2" and adds B with -1. The asserted 2.25 agrees with
                // each scale acting as an exponent, 3^2 * 4^-1 = 9/4. The component's Scale of 2
                // then doubles that to 4.5 for Product.
                multiplier.Collection = DesignerHost.Edit(new MultiplierSettingsEditor(), "|A&2", form =>
                {
                    form.Type("cbxTagName", "B");
                    form.Type("txtScale", "-1");
                    form.Press("btnAddUpdate");
                    form.Press("btnOK");
                });
                plant.Start();
                var items = CalculationItemFactory.Get(plant.Driver, multiplier.Collection).ToList();
                var calculation = new MultiplierCalculation(2000, v => v.ToString()) { CalculationItems = items };
                plant.JoinToCalc(calculation, items.Select(item => item.Data));
                plant.Cycle();

                Assert.Equal(new[] { "4.5", "2.25" }, new[] { plant["Product"].Value, plant["Calc"].Value });
            }
        }

        [Fact]
        public void Rounding()
        {
            using (var plant = new Plant("X=3.14159", "Old=0", "Calc=0"))
            {
                // The component is not kept in a variable; constructing it with the driver is
                // enough for Old to follow X.
                new iRounders { Driver = plant.Driver, Input = "X", Output = "Old", DecimalPalaces = 2 };
                plant.Start();
                var calculation = new RounderCalculation(2000, v => v.ToString("N3")) { Input = plant["X"] };
                plant.JoinToCalc(calculation, new[] { plant["X"] });

                // After the write, Old holds 2.72 at two places, while the calculation formats
                // with "N3" and gives 2.718.
                plant.Write("X", "2.71828");
                plant.Cycle();

                Assert.Equal(new[] { "2.72", "2.718" }, new[] { plant["Old"].Value, plant["Calc"].Value });
            }
        }

        [Fact]
        public void TimeConversion()
        {
            using (var plant = new Plant("Minutes=90", "Hours=0"))
            {
                new iTimeConverter { Driver = plant.Driver, FromTag = "Minutes", FromType = TimeType.Minute, ToTag = "Hours", ToType = TimeType.Hour, DecimalPalaces = 2 };
                // Start converts 90 minutes to 1.5 hours.
                plant.Start();
                Assert.Equal("1.5", plant["Hours"].Value);

                // The write of 45 yields 0.75 with no Cycle, so the converter answers each write
                // itself.
                plant.Write("Minutes", "45");

                Assert.Equal("0.75", plant["Hours"].Value);
            }
        }

        [Fact]
        public void TimerCountsWhileTriggered()
        {
            using (var plant = new Plant("Run=1", "Seconds=10"))
            {
                // With TimeRate 1 and Run at its trigger value 1, Seconds is expected to grow by
                // one per tick.
                var timer = new iTimer { Driver = plant.Driver, TimeRate = 1 };
                // Edited from an empty string, the form's single entry serializes to
                // "|Run&1&Seconds&Second".
                timer.Collection = DesignerHost.Edit(new TimerSettingsEditor(), "", form =>
                {
                    form.Type("cbxTriggerName", "Run");
                    form.Type("txtTriggerValue", "1");
                    form.Type("cbxTimeSpanName", "Seconds");
                    form.Type("cbxTimeSpanType", "Second");
                    form.Press("btnAddUpdate");
                    form.Press("btnOK");
                });
                plant.Start();

                // The loop waits up to ten seconds for Seconds to leave 10, so a stalled timer
                // fails the test instead of hanging.
                var deadline = DateTime.Now.AddSeconds(10);
                while (plant["Seconds"].Value == "10" && DateTime.Now < deadline)
                    Thread.Sleep(50);

                Assert.Equal("|Run&1&Seconds&Second", timer.Collection);
                // Exactly one step is expected between the first change and this check, so Seconds
                // reads 11.
                Assert.Equal("11", plant["Seconds"].Value);
                // The timer is disposed here, inside the block, while the plant still exists.
                timer.Dispose();
            }
        }

        [Fact]
        public void ChartPointsWithItsCollectionEditor()
        {
            var chart = new iChart();
            // The editor is found through the property's type descriptor, so this also checks that
            // iChart.Collection declares BarChartSettingsEditor. The cast fails if a different
            // editor type is declared.
            var editor = TypeDescriptorEditor<BarChartSettingsEditor>(chart, nameof(iChart.Collection));

            chart.Collection = DesignerHost.Edit(editor, chart.Collection, form =>
            {
                form.Type("cbxSelectedName", "T1");
                form.Type("txtSelectedAlias", "Temp");
                form.Type("cbxFillColor", "Red");
                form.Type("cbxLineColor", "Black");
                form.Type("cbxLineWidth", "2");
                form.Press("btnAddUpdate");
                form.Press("btnOK");
            });

            Assert.Equal("|T1&Temp&Red&Black&2", chart.Collection);
        }

        [Fact]
        public void GaugeFollowsItsTag()
        {
            using (var plant = new Plant("OEE=0.25"))
            using (var gauge = new iCircularProgress { Driver = plant.Driver, TagName = "OEE", Maximum = 1 })
            {
                plant.Start();
                // Value follows the tag directly: 0.25 after Start, then 0.75 right after the
                // write, with no Cycle.
                Assert.Equal(0.25, gauge.Value);

                plant.Write("OEE", "0.75");

                Assert.Equal(0.75, gauge.Value);
            }
        }

        [Fact]
        public void DataConverterWritesTargetOnTrigger()
        {
            using (var plant = new Plant("Trigger=0", "Item=", "Calc="))
            {
                plant.Start();
                // Entries read trigger tag, trigger value, target tag and text. The item is set up
                // with Init, while the calculation is given its target through SetActionResult
                // before the trigger fires.
                var item = DataConverterItemFactory.Get(plant.Driver, "|Trigger&1&Item&Running").Single();
                item.Init();
                var calculation = new DataConverterCalculation(2000)
                {
                    Item = DataConverterItemFactory.Get(plant.Driver, "|Trigger&1&Calc&Started").Single(),
                };
                calculation.SetActionResult(calculation.Item.TargetTag);

                // After 1 is written to Trigger and one Cycle runs, Item reads Running and Calc
                // reads Started.
                plant.Write("Trigger", "1");
                plant.Cycle();

                Assert.Equal(new[] { "Running", "Started" }, new[] { plant["Item"].Value, plant["Calc"].Value });
            }
        }

        [Fact]
        public void LicenceCheckStartedByAnOldComponent()
        {
            using (var plant = new Plant("X=1.25", "Y=0"))
            using (var settings = new LicenceSettings(serialKey: null, host: null, port: 0))
            {
                new iRounders { Driver = plant.Driver, Input = "X", Output = "Y", DecimalPalaces = 1 };
                var told = settings.CaptureToldLines(() => plant.Start());

                Assert.Equal(new[] { "iLEANTools: no valid licence (NOTFOUND)." }, told);
                // The rounder still works without a licence: 1.25 at one place gives 1.2, the
                // midpoint going to the even digit.
                Assert.Equal("1.2", plant["Y"].Value);
            }
        }

        /// <summary>
        /// Returns the UITypeEditor that the component's property declares, cast to T. For an
        /// unknown property name the indexer returns null and the GetEditor call throws.
        /// </summary>
        private static T TypeDescriptorEditor<T>(object component, string property)
        {
            return (T)System.ComponentModel.TypeDescriptor.GetProperties(component)[property].GetEditor(typeof(System.Drawing.Design.UITypeEditor));
        }
    }
}
