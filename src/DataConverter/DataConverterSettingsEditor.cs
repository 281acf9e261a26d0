/*
 * Lets a property grid edit a string setting through a frmDataConverterSettings form.
 * GetEditControl loads the current string into a new form, and GetEditedValue returns the form's
 * string unless editing was canceled.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms;
using QUADANIX.ToolExtensions.PropertyEditor;

namespace QUADANIX.iLEANTools.DataConverter
{
    /// <summary>
    /// Holds a trigger name/value pair and a target name/value pair as four plain strings.
    /// </summary>
    public class DataConverterItem
    {
        public string TriggerName { get; set; }
        public string TriggerValue { get; set; }
        public string TargetName { get; set; }
        public string TargetValue { get; set; }
        public DataConverterItem()
        {

        }
    }
    public class DataConverterSettingsEditor : PropertyEditorBase
    {

        frmDataConverterSettings control;

        /// <summary>
        /// The cast throws if the property's value isn't a string; null passes through.
        /// </summary>
        protected override Control GetEditControl(string PropertyName, Object CurrentValue)
        {
            control = new frmDataConverterSettings();

            // Initialize the value in the picker to the value already
            // in the property or to the property's default

            control.DataSerialization = (string)CurrentValue;

            return control;
        }

        protected override Object GetEditedValue(Control EditControl, string PropertyName, Object OldValue)
        {
            // Reads the form stored by the last GetEditControl call rather than the EditControl
            // argument, and keeps OldValue if no form exists yet.
            if (control == null) return OldValue;

            if (control.IsCanceled) return OldValue;

            return control.DataSerialization;
        }
    }
}
