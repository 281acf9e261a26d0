// Stand-in for the maker's QUADANIX.ToolExtensions library, which cannot be had here: only the
// members that iLEANTools calls, working on the stand-in driver of Runtime.cs.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace QUADANIX.ToolExtensions.Data
{
    public class DataWrapper
    {
        private readonly ITag tag;

        public DataWrapper(ITag tag)
        {
            this.tag = tag;
        }

        public void Update(string value)
        {
            tag.ASynWrite(value);
        }
    }
}

namespace QUADANIX.ToolExtensions.ExtensionMethods
{
    public static class TagExtensions
    {
        public static ITag GetTagByName(this iDriver driver, string name)
        {
            return driver.GetTag(name);
        }

        public static void SetActionWithTaskActed(this ITag tag, Action action)
        {
            tag.SetActionWithTaskActed(timeStamp => action());
        }

        /// <summary>
        /// Runs the action each time the tag's driver ends a task cycle, with the cycle's time stamp.
        /// </summary>
        public static void SetActionWithTaskActed(this ITag tag, Action<DateTime> action)
        {
            ((Tag)tag).Driver.TaskActed += action;
        }

        public static void SynchronizedInvokeAction(this Control control, Action action)
        {
            if (control.InvokeRequired)
                control.Invoke(action);
            else
                action();
        }
    }
}

namespace QUADANIX.ToolExtensions.TagCollection
{
    public static class TagCollectionAccess
    {
        /// <summary>
        /// The tag names of every driver in this process.
        /// </summary>
        public static List<string> Convert()
        {
            lock (iDriver.Instances)
                return iDriver.Instances.SelectMany(driver => driver.AllTags).Select(tag => tag.Name).ToList();
        }
    }

    /// <summary>
    /// Lets the designer pick a tag name from a drop-down list.
    /// </summary>
    public class SmartTagEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            var service = provider?.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
            if (service == null) return value;
            using (var list = new ListBox())
            {
                list.Items.AddRange(TagCollectionAccess.Convert().ToArray());
                list.SelectedItem = value;
                list.Click += (sender, e) => service.CloseDropDown();
                service.DropDownControl(list);
                return list.SelectedItem ?? value;
            }
        }
    }
}

namespace QUADANIX.ToolExtensions.PropertyEditor
{
    /// <summary>
    /// Shows the form from GetEditControl as a modal dialog and returns GetEditedValue.
    /// </summary>
    public abstract class PropertyEditorBase : UITypeEditor
    {
        protected abstract Control GetEditControl(string PropertyName, object CurrentValue);

        protected abstract object GetEditedValue(Control EditControl, string PropertyName, object OldValue);

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            var propertyName = context?.PropertyDescriptor?.Name;
            var service = provider?.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
            using (var form = (Form)GetEditControl(propertyName, value))
            {
                // The settings forms end the dialog with Hide(), after which Mono leaves the owner
                // disabled; closing the hidden form ends it cleanly.
                form.VisibleChanged += (sender, e) => { if (!form.Visible) form.Close(); };
                if (service != null)
                    service.ShowDialog(form);
                else
                    form.ShowDialog();
                return GetEditedValue(form, propertyName, value);
            }
        }
    }
}

namespace QUADANIX.ToolExtensions.Converter
{
    /// <summary>
    /// Makes a settings class expandable in the property grid.
    /// </summary>
    public class ClassConverter<T> : ExpandableObjectConverter
    {
    }
}
