/*
 * Edits an ordered list of rules, each pairing a trigger tag name and value with a time-span tag
 * name and a time type, and exchanges that list with the caller as one delimited string. On Load
 * the tag combo boxes are filled from TagCollectionAccess.Convert, the type combo from the
 * TimeType values, and the list from DataSerialization. The buttons add, update, remove and
 * reorder rows. OK rebuilds DataSerialization from the rows and hides the form, and Cancel only
 * sets IsCanceled and hides, so the caller sets DataSerialization before showing the form and
 * reads both properties afterwards.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using QUADANIX.ToolExtensions.TagCollection;
namespace QUADANIX.iLEANTools.Timer
{
    public partial class frmTimerSettings : Form
    {
        /// <summary>
        /// Only the OK and Cancel handlers set this, so closing the form any other way leaves its
        /// previous value, false by default.
        /// </summary>
        public bool IsCanceled { get; set; }
        /// <summary>
        /// Holds one "|name&amp;value&amp;spanName&amp;type" segment per row, in list order, for
        /// example "|T1&amp;1&amp;S1&amp;X|T2&amp;0&amp;S2&amp;Y", and an empty string means no
        /// rows.
        /// </summary>
        public string DataSerialization { get; set; } = "";
        /// <summary>
        /// frmTimerSettings
        /// </summary>
        public frmTimerSettings()
        {
            InitializeComponent();            
            // Load is raised by Windows Forms only before the first showing, so the combo boxes
            // and list are filled once per form instance even though OK and Cancel only hide it.
            Load += FrmTimerSettings_Load;
            lstvLeanTimerSettings.SelectedIndexChanged += LstvLeanTimerSettings_SelectedIndexChanged;
            btnAddUpdate.Click += BtnAddUpdate_Click;
            btnRemove.Click += BtnRemove_Click;
            btnUp.Click += BtnUp_Click;
            btnDown.Click += BtnDown_Click;
            btnOK.Click += BtnOK_Click;
            btnCancel.Click += BtnCancel_Click;
            InitToolTip();
        }
        /// <summary>
        /// Init ToolTip
        /// </summary>
        private void InitToolTip()
        {
            ToolTip tooltip = new ToolTip()
            {
                ToolTipTitle = "Help",
                ToolTipIcon = ToolTipIcon.Info,
                IsBalloon = true,
                AutoPopDelay = 10000,
                InitialDelay = 1000
            };
            tooltip.SetToolTip(cbxTriggerName, "Select the tag that activates the timer.");
            tooltip.SetToolTip(txtTriggerValue, "Enter the value of trigger tag.");
            tooltip.SetToolTip(cbxTimeSpanName, "Select tag to write a time value.");
            tooltip.SetToolTip(cbxTimeSpanType, "Time type.");
        }
        /// <summary>
        /// LstvLeanTimerSettings_SelectedIndexChanged
        /// </summary>
        private void LstvLeanTimerSettings_SelectedIndexChanged(object sender, EventArgs e)
        {
            // MultiSelect is off, so at most one row is selected, and its four columns are copied
            // into the editors so Add/Update can change that row.
            if (lstvLeanTimerSettings.SelectedItems.Count > 0)
            {
                cbxTriggerName.Text = lstvLeanTimerSettings.SelectedItems[0].SubItems[0].Text;
                txtTriggerValue.Text = lstvLeanTimerSettings.SelectedItems[0].SubItems[1].Text;
                cbxTimeSpanName.Text = lstvLeanTimerSettings.SelectedItems[0].SubItems[2].Text;
                cbxTimeSpanType.Text = lstvLeanTimerSettings.SelectedItems[0].SubItems[3].Text;
            }
        }
        /// <summary>
        /// BtnAddUpdate
        /// </summary>
        private void BtnAddUpdate_Click(object sender, EventArgs e)
        {
            string triggerName = cbxTriggerName.Text.Trim();
            string triggerValue = txtTriggerValue.Text.Trim();

            string timeSpanName = cbxTimeSpanName.Text.Trim();
            string timeSpanType = cbxTimeSpanType.Text.Trim();

            // Each field is trimmed first, and if any is empty the click is ignored without a
            // message.
            if (String.IsNullOrEmpty(triggerName) || string.IsNullOrEmpty(triggerValue)
                || string.IsNullOrEmpty(timeSpanName) || string.IsNullOrEmpty(timeSpanType))
                return;

            // Check special characters
            if (triggerName.Contains("|") || triggerName.Contains("&") || triggerValue.Contains("|") || triggerValue.Contains("&")
                || timeSpanName.Contains("|") || timeSpanName.Contains("&") || timeSpanType.Contains("|") || timeSpanType.Contains("&"))
                return;

            // The earlier rejection of '|' and '&' keeps any field from splitting the serialized
            // string. A row matches on trigger name plus value: a match gets its time-span name
            // and type replaced, and otherwise a new row is appended at the end.
            foreach (ListViewItem item in lstvLeanTimerSettings.Items)
            {
                if (item.SubItems[0].Text == triggerName && item.SubItems[1].Text == triggerValue)
                {
                    item.SubItems[2].Text = timeSpanName;
                    item.SubItems[3].Text = timeSpanType;
                    return;
                }
            }
            lstvLeanTimerSettings.Items.Add(new ListViewItem(new string[] {triggerName, triggerValue, timeSpanName, timeSpanType }));
        }
        /// <summary>
        /// BtnRemove
        /// </summary>
        private void BtnRemove_Click(object sender, EventArgs e)
        {
            // With MultiSelect off, this removes at most the single selected row.
            if (lstvLeanTimerSettings.SelectedItems.Count > 0)
            {
                foreach (ListViewItem item in lstvLeanTimerSettings.SelectedItems)
                {
                    lstvLeanTimerSettings.Items.Remove(item);
                }
            }
        }
        /// <summary>
        /// BtnUp_Click
        /// </summary>
        private void BtnUp_Click(object sender, EventArgs e)
        {
            if (lstvLeanTimerSettings.SelectedItems.Count > 0)
            {
                ListViewItem selectedItem = lstvLeanTimerSettings.SelectedItems[0];

                int index = selectedItem.Index;

                // The first row cannot move up. For a row at index 2, RemoveAt(2) followed by
                // Insert(1, item) places it one position earlier.
                if (index > 0)
                {
                    lstvLeanTimerSettings.Items.RemoveAt(index);
                    lstvLeanTimerSettings.Items.Insert(index - 1, selectedItem);
                }
            }
        }
        /// <summary>
        /// BtnDown_Click
        /// </summary>
        private void BtnDown_Click(object sender, EventArgs e)
        {
            if (lstvLeanTimerSettings.SelectedItems.Count > 0)
            {
                ListViewItem selectedItem = lstvLeanTimerSettings.SelectedItems[0];

                int index = selectedItem.Index;
                // The last row cannot move down, so the Insert at index + 1 always lands inside
                // the shortened list.
                if (index < lstvLeanTimerSettings.Items.Count - 1)
                {
                    lstvLeanTimerSettings.Items.RemoveAt(index);
                    lstvLeanTimerSettings.Items.Insert(index + 1, selectedItem);
                }
            }
        }
        /// <summary>
        /// BtnOK_Click
        /// </summary>
        private void BtnOK_Click(object sender, EventArgs e)
        {
            // Reset first so the result reflects only the rows now in the list, in their displayed
            // order, which preserves Up/Down reordering.
            DataSerialization = "";

            foreach (ListViewItem item in lstvLeanTimerSettings.Items)
            {
                DataSerialization +=
                    string.Format("|{0}&{1}&{2}&{3}", item.SubItems[0].Text, item.SubItems[1].Text,
                    item.SubItems[2].Text, item.SubItems[3].Text);
            }

            IsCanceled = false;
            Hide();
        }
        /// <summary>
        /// BtnCancel_Click
        /// </summary>
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            IsCanceled = true;
            Hide();
        }
        /// <summary>
        /// FrmTimerSettings_Load
        /// </summary>
        private void FrmTimerSettings_Load(object sender, EventArgs e)
        {
            cbxTriggerName.Items.Clear();
            cbxTimeSpanName.Items.Clear();

            // Both name combo boxes get the same tag list and start on its first entry, and when
            // the list is null or empty they stay empty.
            List<string> tagNameList = TagCollectionAccess.Convert();
            if (tagNameList != null && tagNameList.Count > 0)
            {
                cbxTriggerName.Items.AddRange(tagNameList.ToArray());
                cbxTimeSpanName.Items.AddRange(tagNameList.ToArray());

                cbxTriggerName.Text = cbxTriggerName.Items[0].ToString();
                cbxTimeSpanName.Text = cbxTimeSpanName.Items[0].ToString();
            }

            // The combo holds the enum values themselves, and their ToString names are shown and
            // stored in rows.
            foreach (var item in Enum.GetValues(typeof(TimeType)))
            {
                cbxTimeSpanType.Items.Add(item);
            }
            cbxTimeSpanType.Text = cbxTimeSpanType.Items[0].ToString();

            // Cleared so the rows come only from DataSerialization.
            lstvLeanTimerSettings.Items.Clear();

            if (DataSerialization == "")
                return;

            // Every segment starts with '|', so the first element is empty, for example "|A&1&B&X"
            // splits into "" and "A&1&B&X".
            string[] settings = DataSerialization.Split('|');
            int count = settings.Length;

            if (count == 0)
                return;

            for (int i = 0; i < count; i++)
            {
                string[] data = settings[i].Split('&');
                // Only parts with exactly four fields become rows, so the leading empty element
                // and any malformed segment are skipped silently.
                if (data.Length == 4)
                {
                    lstvLeanTimerSettings.Items.Add(new ListViewItem(data));
                }
            }
        }

    }
}
