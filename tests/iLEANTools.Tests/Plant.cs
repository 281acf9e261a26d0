/*
 * Lets tests play the host and the designer. Plant builds an iDriver from "name=value" tag
 * definitions with no timed cycles, so a task cycle ends only when a test calls Cycle with a
 * chosen time stamp. Family sets up one lean family's old component, calculation and item on
 * shared inputs. DesignerHost and FormUser drive a property editor's form in place of the property
 * grid, finding controls by name. Components must be placed before Start, and calculations and
 * items hooked after it, because Start drops every handler on the tags and the task cycle.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using QUADANIX.ToolExtensions.ExtensionMethods;
using Xunit;

// Forms, the licence's registry key and the drivers' tag list are shared by the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QUADANIX.iLEANTools.Tests
{
    /// <summary>
    /// The host's part: a stand-in driver with its tags, whose task cycles the test ends itself.
    /// </summary>
    internal sealed class Plant : IDisposable
    {
        /// <summary>
        /// Sets the culture of threads created later, such as timer threads, so numbers are written
        /// with "." whatever the machine's locale.
        /// </summary>
        static Plant()
        {
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        }

        public Plant(params string[] tags)
        {
            // The default set above does not change a thread already running, so the test thread
            // is switched here.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            // Timeout.Infinite gives the driver's timer no due time, so it never ends a cycle on
            // its own.
            Driver = new iDriver { Tags = tags, TaskInterval = Timeout.Infinite };
        }

        public iDriver Driver { get; }

        /// <summary>
        /// Null for an unknown name, so Write on such a name throws.
        /// </summary>
        public ITag this[string name] => Driver.GetTagByName(name);

        public void Start() => Driver.Start();

        public void Write(string name, string value) => this[name].ASynWrite(value);

        /// <summary>
        /// Ends a task cycle stamped the given milliseconds from now.
        /// </summary>
        public void Cycle(double fromNowMs = 0) => Driver.RunTaskCycle(DateTime.Now.AddMilliseconds(fromNowMs));

        /// <summary>
        /// Joins a calculation as a scaled component does: to its inputs, with Calc as its result.
        /// </summary>
        public void JoinToCalc(Common.CalculationBase calculation, IEnumerable<ITag> inputs)
        {
            // Every caller joins after Start, which would otherwise drop these hooks.
            calculation.SetActionInput(inputs);
            calculation.SetActionResult(this["Calc"]);
        }

        /// <summary>
        /// Disposing the driver stops its timer and removes it from the process-wide driver list,
        /// so later tag lists no longer show this plant's tags.
        /// </summary>
        public void Dispose() => Driver.Dispose();

        /// <summary>
        /// A family's old component, calculation (through its scaled component where there is one)
        /// and item, writing Old, Calc and Item; the scaled ones with Scale 100 and DecimalPlaces 1.
        /// </summary>
        public static Plant Family(string family)
        {
            // Plain ToString output for the directly built calculations and the items; the scaled
            // components write with DecimalPlaces 1 instead.
            Func<double, string> output = v => v.ToString();
            Plant plant;
            switch (family)
            {
                case "Availability":
                    plant = new Plant("Op=420", "Planned=480", "Old=", "Calc=", "Item=");
                    new Availability.iAvailability { Driver = plant.Driver, OperatingTime = "Op", PlannedProductionTime = "Planned", Availability = "Old" };
                    plant.Start();
                    // Availability has no scaled component here, so its calculation is built
                    // directly with a 2000 ms sampling time and joined to both inputs.
                    var availability = new Availability.AvailabilityCalculation(2000, output) { OperatingTime = plant["Op"], PlannedProductionTime = plant["Planned"] };
                    plant.JoinToCalc(availability, new[] { plant["Op"], plant["Planned"] });
                    new Availability.AvailabilityItem { OperatingTimeTag = plant["Op"], PlannedProductionTimeTag = plant["Planned"], AvailabilityTag = plant["Item"] }.Init(output);
                    return plant;
                case "Performance":
                    plant = new Plant("Pieces=450", "Time=60", "Rate=10", "Old=", "Calc=", "Item=");
                    new LeanTools.Performance.iPerformance { Driver = plant.Driver, TotalPieces = "Pieces", OperatingTime = "Time", IdealRunRate = "Rate", Performance = "Old" };
                    // The scaled component makes its own calculation, writing Calc with Scale 100
                    // and one decimal place.
                    new Performance.iPerformance { Driver = plant.Driver, TotalPieces = "Pieces", OperatingTime = "Time", IdealRunRate = "Rate", Performance = "Calc", Scale = 100, DecimalPlaces = 1 };
                    plant.Start();
                    new Performance.PerformanceItem { TotalPiecesTag = plant["Pieces"], OperatingTimeTag = plant["Time"], IdealRunRateTag = plant["Rate"], PerformanceTag = plant["Item"] }.Init(output);
                    return plant;
                case "Performance2":
                    plant = new Plant("Actual=90", "Planned=120", "Old=", "Calc=", "Item=");
                    // Performance2 has only a scaled component, so Old is never written and stays
                    // empty.
                    new Performance.iPerformance2 { Driver = plant.Driver, ActualQuantity = "Actual", PlannedQuantity = "Planned", Performance = "Calc", Scale = 100, DecimalPlaces = 1 };
                    plant.Start();
                    new Performance.Performance2Item { ActualQuantityTag = plant["Actual"], PlannedQuantityTag = plant["Planned"], PerformanceTag = plant["Item"] }.Init(output);
                    return plant;
                case "Quality":
                    plant = new Plant("Good=95", "Total=100", "Old=", "Calc=", "Item=");
                    new LeanTools.Quality.iQuality { Driver = plant.Driver, GoodPieces = "Good", TotalPieces = "Total", Quality = "Old" };
                    new Quality.iQuality { Driver = plant.Driver, GoodPieces = "Good", TotalPieces = "Total", Quality = "Calc", Scale = 100, DecimalPlaces = 1 };
                    plant.Start();
                    new Quality.QualityItem { GoodPiecesTag = plant["Good"], TotalPiecesTag = plant["Total"], QualityTag = plant["Item"] }.Init(output);
                    return plant;
                case "OEE":
                    plant = new Plant("A=0.9", "P=0.8", "Q=0.5", "Old=", "Calc=", "Item=");
                    new OEE.iOEE { Driver = plant.Driver, Availability = "A", Performance = "P", Quality = "Q", OEE = "Old" };
                    plant.Start();
                    // OEE too is built directly, like Availability.
                    var oee = new OEE.OEECalculation(2000, output) { Availability = plant["A"], Performance = plant["P"], Quality = plant["Q"] };
                    plant.JoinToCalc(oee, new[] { plant["A"], plant["P"], plant["Q"] });
                    new OEE.OEEItem { AvailabilityTag = plant["A"], PerformanceTag = plant["P"], QualityTag = plant["Q"], OEETag = plant["Item"] }.Init(output);
                    return plant;
                case "Utilization":
                    plant = new Plant("Hours=16", "Days=250", "Old=", "Calc=", "Item=");
                    new LeanTools.Utilization.iUtilization { Driver = plant.Driver, OperatingHoursPerDay = "Hours", OperatingDaysPerYear = "Days", Utilization = "Old" };
                    new Utilization.iUtilization { Driver = plant.Driver, OperatingHoursPerDay = "Hours", OperatingDaysPerYear = "Days", Utilization = "Calc", Scale = 100, DecimalPlaces = 1 };
                    plant.Start();
                    new Utilization.UtilizationItem { OperatingHoursPerDayTag = plant["Hours"], OperatingDaysPerYearTag = plant["Days"], UtilizationTag = plant["Item"] }.Init(output);
                    return plant;
                // Any other family name, TEEP included, gets this setup.
                default:
                    plant = new Plant("OEE=0.8", "Util=0.5", "Old=", "Calc=", "Item=");
                    new LeanTools.TEEP.iTEEP { Driver = plant.Driver, OEE = "OEE", Utilization = "Util", TEEP = "Old" };
                    new TEEP.iTEEP { Driver = plant.Driver, OEE = "OEE", Utilization = "Util", TEEP = "Calc", Scale = 100, DecimalPlaces = 1 };
                    plant.Start();
                    new TEEP.TEEPItem { OEETag = plant["OEE"], UtilizationTag = plant["Util"], TEEPTag = plant["Item"] }.Init(output);
                    return plant;
            }
        }
    }

    /// <summary>
    /// The designer's part for a Collection editor: shows its form and lets the test act as the user.
    /// </summary>
    internal sealed class DesignerHost : IServiceProvider, IWindowsFormsEditorService
    {
        /// <summary>
        /// The test's actions, run while the editor's form is showing.
        /// </summary>
        private readonly Action<Form> user;

        private DesignerHost(Action<Form> user)
        {
            this.user = user;
        }

        public static string Edit(UITypeEditor editor, string value, Action<Form> user)
        {
            // Passes a null context, so the editor sees a null property name.
            return (string)editor.EditValue(null, new DesignerHost(user), value);
        }

        /// <summary>
        /// Only the editor service is offered; any other request gets null.
        /// </summary>
        public object GetService(Type serviceType) => serviceType == typeof(IWindowsFormsEditorService) ? this : null;

        /// <summary>
        /// Shows the form modelessly so the user action runs on it at once. The returned None is
        /// ignored by PropertyEditorBase, which then reads the edited value.
        /// </summary>
        public DialogResult ShowDialog(Form dialog)
        {
            dialog.Show();
            user(dialog);
            return DialogResult.None;
        }

        /// <summary>
        /// Drop-down editors are not driven through this host; both calls do nothing.
        /// </summary>
        public void CloseDropDown() { }

        public void DropDownControl(Control control) { }
    }

    internal static class FormUser
    {
        /// <summary>
        /// Searches nested controls too, and throws unless exactly one control has the name.
        /// </summary>
        public static T Find<T>(this Form form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        public static void Press(this Form form, string name) => form.Find<Button>(name).PerformClick();

        /// <summary>
        /// Selects the row at index; an index past the end throws.
        /// </summary>
        public static void Pick(this Form form, string list, int index) => form.Find<ListView>(list).Items[index].Selected = true;

        public static void Type(this Form form, string name, string text) => form.Find<Control>(name).Text = text;

        /// <summary>
        /// Text of each row's first column, in list order.
        /// </summary>
        public static string[] Rows(this Form form, string list) =>
            form.Find<ListView>(list).Items.Cast<ListViewItem>().Select(item => item.SubItems[0].Text).ToArray();
    }
}
