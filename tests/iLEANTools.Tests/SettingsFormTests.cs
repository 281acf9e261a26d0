/*
 * Drives each Collection editor's form through DesignerHost.Edit, which opens the editor on a
 * serialized value and hands the form to a callback that types into fields, picks list rows and
 * presses buttons. Edit returns the string the editor produced. Values are '|'-prefixed entries
 * whose fields are joined by '&'. Each test records the list rows at load or midway, then asserts
 * them and the serialized result. Together they pin down which entries the forms drop, refuse,
 * update in place or reorder.
 */
using System;
using System.Drawing.Design;
using QUADANIX.iLEANTools.Calculators;
using QUADANIX.iLEANTools.Chart;
using QUADANIX.iLEANTools.Timer;
using Xunit;

namespace QUADANIX.iLEANTools.Tests
{
    /// <summary>
    /// The Collection editors' forms, driven through their controls as a user would.
    /// </summary>
    public class SettingsFormTests
    {
        [Fact]
        public void AdderFormLoadsEditsMovesAndSerializesItsEntries()
        {
            // The callback fills these three arrays so the assertions can run after Edit returns.
            string[] loaded = null, selected = null, refused = null;

            // "bad" has no '&' and is expected to be dropped on load, leaving only rows A and B.
            var edited = DesignerHost.Edit(new AdderSettingsEditor(), "|A&2|B&3|bad", form =>
            {
                loaded = form.Rows("lstvAdderSettings");
                // Picking row 1 fills the tag and scale boxes from entry B, which selected checks
                // as B and 3.
                form.Pick("lstvAdderSettings", 1);
                selected = new[] { form.Find<System.Windows.Forms.Control>("cbxTagName").Text, form.Find<System.Windows.Forms.Control>("txtScale").Text };
                form.Type("txtScale", "5");
                form.Press("btnAddUpdate");
                // An entry without '&' goes in whole as the tag with scale 1, so "C|1" tries a tag
                // holding the separator and " &1" tries a blank tag. Only C ever adds a row, and
                // "C&0.5" updates C in place because rows are keyed by tag.
                foreach (var entry in new[] { "C|1", "C&1", "C&", " &1", "C&0.5" })
                {
                    var parts = entry.Split('&');
                    form.Type("cbxTagName", parts.Length > 1 ? parts[0] : entry);
                    form.Type("txtScale", parts.Length > 1 ? parts[1] : "1");
                    form.Press("btnAddUpdate");
                }
                refused = form.Rows("lstvAdderSettings");
                // Rows are A, B, C, and two Ups take C to the top, giving C, A, B. The selection
                // follows the moved row, so the second Down on A at the bottom changes nothing.
                // Removing row 1 then drops B, leaving C and A.
                form.Pick("lstvAdderSettings", 2);
                form.Press("btnUp");
                form.Press("btnUp");
                form.Pick("lstvAdderSettings", 1);
                form.Press("btnDown");
                form.Press("btnDown");
                form.Pick("lstvAdderSettings", 1);
                form.Press("btnRemove");
                form.Press("btnOK");
            });

            Assert.Equal(new[] { "A", "B" }, loaded);
            Assert.Equal(new[] { "B", "3" }, selected);
            Assert.Equal(new[] { "A", "B", "C" }, refused);
            // B's new scale of 5 disappears with B, and C keeps 0.5.
            Assert.Equal("|C&0.5|A&2", edited);
        }

        [Fact]
        public void TimerFormKeysEntriesByTriggerAndValue()
        {
            string[] loaded = null;

            // "x&y" has too few fields for a timer entry and is dropped on load.
            var edited = DesignerHost.Edit(new TimerSettingsEditor(), "|Run&1&Up&Second|x&y", form =>
            {
                loaded = form.Rows("lstvLeanTimerSettings");
                // Trigger Run with value 1 matches the loaded entry, so its span name and type are
                // replaced rather than a row being added.
                form.Type("cbxTriggerName", "Run");
                form.Type("txtTriggerValue", "1");
                form.Type("cbxTimeSpanName", "UpTime");
                form.Type("cbxTimeSpanType", "Hour");
                form.Press("btnAddUpdate");
                // Value 0 makes a second row, and "2&" carries the separator and adds none. Up on
                // row 1 therefore swaps the two rows.
                form.Type("txtTriggerValue", "0");
                form.Type("cbxTimeSpanName", "DownTime");
                form.Press("btnAddUpdate");
                form.Type("txtTriggerValue", "2&");
                form.Press("btnAddUpdate");
                form.Pick("lstvLeanTimerSettings", 1);
                form.Press("btnUp");
                form.Press("btnOK");
            });

            Assert.Equal(new[] { "Run" }, loaded);
            Assert.Equal("|Run&0&DownTime&Hour|Run&1&UpTime&Hour", edited);
        }

        [Fact]
        public void ChartFormKeysPointsByTagName()
        {
            string[] loaded = null;

            // "T2&x" is dropped on load, and only the full five-field T1 entry survives.
            var edited = DesignerHost.Edit(new BarChartSettingsEditor(), "|T1&Temp&Red&Black&2|T2&x", form =>
            {
                loaded = form.Rows("lstvBarChart");
                // Picking T1 loads its colours and width into the form, so changing only the alias
                // keeps Red, Black and 2.
                form.Pick("lstvBarChart", 0);
                form.Type("txtSelectedAlias", "Heat");
                form.Press("btnAddUpdate");
                form.Type("cbxSelectedName", "T2");
                form.Type("txtSelectedAlias", "Flow");
                form.Press("btnAddUpdate");
                // T2 was added with alias Flow, while T3 with an empty alias must add no row, or
                // it would remain in the result. Moving T2 to the top and removing it leaves T1
                // alone.
                form.Type("cbxSelectedName", "T3");
                form.Type("txtSelectedAlias", "");
                form.Press("btnAddUpdate");
                form.Pick("lstvBarChart", 0);
                form.Press("btnDown");
                form.Pick("lstvBarChart", 0);
                form.Press("btnRemove");
                form.Press("btnOK");
            });

            Assert.Equal(new[] { "T1" }, loaded);
            Assert.Equal("|T1&Heat&Red&Black&2", edited);
        }

        /// <summary>
        /// Every editor must hand back the old string on Cancel, even after a row was removed. The
        /// multiplier editor shares the adder form's list name.
        /// </summary>
        [Theory]
        [InlineData(typeof(AdderSettingsEditor), "|A&2", "lstvAdderSettings")]
        [InlineData(typeof(MultiplierSettingsEditor), "|A&2", "lstvAdderSettings")]
        [InlineData(typeof(TimerSettingsEditor), "|Run&1&Up&Second", "lstvLeanTimerSettings")]
        [InlineData(typeof(BarChartSettingsEditor), "|T1&Temp&Red&Black&2", "lstvBarChart")]
        public void CancelKeepsTheOldValue(Type editorType, string old, string list)
        {
            string[] loaded = null;

            var edited = DesignerHost.Edit((UITypeEditor)Activator.CreateInstance(editorType), old, form =>
            {
                loaded = form.Rows(list);
                form.Pick(list, 0);
                form.Press("btnRemove");
                form.Press("btnCancel");
            });

            Assert.Single(loaded);
            // Assert.Same checks reference identity, not just equal text.
            Assert.Same(old, edited);
        }
    }
}
