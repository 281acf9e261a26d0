using System;
using System.ComponentModel;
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
        static Plant()
        {
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        }

        public Plant(params string[] tags)
        {
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            Driver = new iDriver { Tags = tags, TaskInterval = Timeout.Infinite };
        }

        public iDriver Driver { get; }

        public ITag this[string name] => Driver.GetTagByName(name);

        public void Start() => Driver.Start();

        public void Write(string name, string value) => this[name].ASynWrite(value);

        /// <summary>
        /// Ends a task cycle stamped the given milliseconds from now.
        /// </summary>
        public void Cycle(double fromNowMs = 0) => Driver.RunTaskCycle(DateTime.Now.AddMilliseconds(fromNowMs));

        public void Dispose() => Driver.Dispose();
    }

    /// <summary>
    /// The designer's part for a Collection editor: shows its form and lets the test act as the user.
    /// </summary>
    internal sealed class DesignerHost : IServiceProvider, IWindowsFormsEditorService
    {
        private readonly Action<Form> user;

        private DesignerHost(Action<Form> user)
        {
            this.user = user;
        }

        public static string Edit(UITypeEditor editor, string value, Action<Form> user)
        {
            return (string)editor.EditValue(null, new DesignerHost(user), value);
        }

        public object GetService(Type serviceType) => serviceType == typeof(IWindowsFormsEditorService) ? this : null;

        public DialogResult ShowDialog(Form dialog)
        {
            dialog.Show();
            user(dialog);
            return DialogResult.None;
        }

        public void CloseDropDown() { }

        public void DropDownControl(Control control) { }
    }

    internal static class FormUser
    {
        public static T Find<T>(this Form form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        public static void Press(this Form form, string name) => form.Find<Button>(name).PerformClick();

        public static void Pick(this Form form, string list, int index) => form.Find<ListView>(list).Items[index].Selected = true;

        public static void Type(this Form form, string name, string text) => form.Find<Control>(name).Text = text;

        public static string[] Rows(this Form form, string list) =>
            form.Find<ListView>(list).Items.Cast<ListViewItem>().Select(item => item.SubItems[0].Text).ToArray();
    }
}
