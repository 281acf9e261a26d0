/*
 * Supplies a frmMultiplierSettings form as the property editor for a string setting, loading the
 * current string into its DataSerialization and reading it back when editing ends.
 */
using QUADANIX.ToolExtensions.PropertyEditor;
using System.Windows.Forms;

namespace QUADANIX.iLEANTools.Calculators
{
    public class MultiplierSettingsEditor : PropertyEditorBase
    {
        private frmMultiplierSettings control;

        protected override Control GetEditControl(string PropertyName, object CurrentValue)
        {
            control = new frmMultiplierSettings
            {
                DataSerialization = (string)CurrentValue
            };
            return control;
        }

        /// <summary>
        /// Reads the form kept in the field by GetEditControl; with no form created, or a cancelled
        /// form, the old value is returned unchanged.
        /// </summary>
        protected override object GetEditedValue(Control EditControl, string PropertyName, object OldValue)
        {
            if (control == null)
            {
                return OldValue;
            }

            if (control.IsCanceled)
            {
                return OldValue;
            }

            return control.DataSerialization;
        }
    }
}
