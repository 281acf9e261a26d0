using System;
using System.Collections.Generic;
using System.Windows.Forms;
using QUADANIX.ToolExtensions.TagCollection;
namespace QUADANIX.iLEANTools.Timer
{
    public partial class frmTimerSettings : Form
    {
        public bool IsCanceled { get; set; }
        /// <summary>
        /// Starts empty so the list opens with no entries until a saved string is assigned.
        /// </summary>
        public string DataSerialization { get; set; } = "";
        /// <summary>
        /// frmTimerSettings
        /// </summary>
        public frmTimerSettings()
        {
            InitializeComponent();            
            Load += FrmAdderSettings_Load;
            lstvLeanTimerSettings.SelectedIndexChanged += LstvAdderSettings_SelectedIndexChanged;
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
        /// LstvAdderSettings_SelectedIndexChanged
        /// </summary>
        private void LstvAdderSettings_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstvLeanTimerSettings.SelectedItems.Count > 0)
            {
                // Column order is trigger tag, trigger value, time span tag, time type, the same
                // order used by Add/Update and by the saved string.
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
            string name = cbxTriggerName.Text.Trim();
            string maximum = txtTriggerValue.Text.Trim();

            string unit = cbxTimeSpanName.Text.Trim();
            string threshold = cbxTimeSpanType.Text.Trim();

            if (String.IsNullOrEmpty(name) || string.IsNullOrEmpty(maximum)
                || string.IsNullOrEmpty(unit) || string.IsNullOrEmpty(threshold))
                return;

            // Check special characters
            if (name.Contains("|") || name.Contains("&") || maximum.Contains("|") || maximum.Contains("&")
                || unit.Contains("|") || unit.Contains("&") || threshold.Contains("|") || threshold.Contains("&"))
                return;

            foreach (ListViewItem item in lstvLeanTimerSettings.Items)
            {
                // An entry is identified by its trigger tag plus trigger value. A matching pair
                // only gets its time span tag and type replaced, so the list never holds two rows
                // with the same pair.
                if (item.SubItems[0].Text == name && item.SubItems[1].Text == maximum)
                {
                    item.SubItems[2].Text = unit;
                    item.SubItems[3].Text = threshold;
                    return;
                }
            }
            lstvLeanTimerSettings.Items.Add(new ListViewItem(new string[] {name, maximum, unit, threshold }));
        }
        /// <summary>
        /// BtnRemove
        /// </summary>
        private void BtnRemove_Click(object sender, EventArgs e)
        {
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
                ListViewItem lSelectedItem = lstvLeanTimerSettings.SelectedItems[0];

                int lID = lSelectedItem.Index;

                // The first row cannot move further up.
                if (lID > 0)
                {
                    lstvLeanTimerSettings.Items.RemoveAt(lID);
                    lstvLeanTimerSettings.Items.Insert(lID - 1, lSelectedItem);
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
                ListViewItem lSelectedItem = lstvLeanTimerSettings.SelectedItems[0];

                int lID = lSelectedItem.Index;
                // The last row cannot move further down.
                if (lID < lstvLeanTimerSettings.Items.Count - 1)
                {
                    lstvLeanTimerSettings.Items.RemoveAt(lID);
                    lstvLeanTimerSettings.Items.Insert(lID + 1, lSelectedItem);
                }
            }
        }
        /// <summary>
        /// BtnOK_Click
        /// </summary>
        private void BtnOK_Click(object sender, EventArgs e)
        {
            DataSerialization = "";

            foreach (ListViewItem item in lstvLeanTimerSettings.Items)
            {
                // Each entry is written as a leading '|' followed by four fields joined by '&', so
                // two rows give "|A&1&B&Sec|C&0&D&Min". Load splits on the same two characters, so
                // the field order here must match the column order read there.
                string displayData =
                    string.Format("|{0}&{1}&{2}&{3}", item.SubItems[0].Text, item.SubItems[1].Text,
                    item.SubItems[2].Text, item.SubItems[3].Text);

                DataSerialization += displayData;
            }

            // Hide leaves the form undisposed, so IsCanceled and DataSerialization can still be
            // read after the dialog closes.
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
        /// FrmAdderSettings_Load
        /// </summary>
        private void FrmAdderSettings_Load(object sender, EventArgs e)
        {
            cbxTriggerName.Items.Clear();
            cbxTimeSpanName.Items.Clear();

            List<string> tagNameList = TagCollectionAccess.Convert();
            if (tagNameList != null && tagNameList.Count > 0)
            {
                cbxTriggerName.Items.AddRange(tagNameList.ToArray());
                cbxTimeSpanName.Items.AddRange(tagNameList.ToArray());

                cbxTriggerName.Text = cbxTriggerName.Items[0].ToString();
                cbxTimeSpanName.Text = cbxTimeSpanName.Items[0].ToString();
            }

            foreach (var item in Enum.GetValues(typeof(TimeType)))
            {
                cbxTimeSpanType.Items.Add(item);
            }
            cbxTimeSpanType.Text = cbxTimeSpanType.Items[0].ToString();

            lstvLeanTimerSettings.Items.Clear();

            // An empty string means no saved entries, so the list stays empty.
            if (DataSerialization == "")
                return;

            string[] settings = DataSerialization.Split('|');
            int max = settings.Length;

            if (max == 0)
                return;

            for (int i = 0; i < max; i++)
            {
                string[] data = settings[i].Split('&');
                // The leading '|' makes the first split piece empty, so it has one field and is
                // skipped here. Any piece that does not split into exactly four fields is also
                // dropped without notice.
                if (data.Length == 4)
                {
                    lstvLeanTimerSettings.Items.Add(new ListViewItem(data));
                }
            }
        }

    }
}
