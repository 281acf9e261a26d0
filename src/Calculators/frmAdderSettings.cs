/*
 * Edits a string list of weighted tags in a dialog. On load, the tag names from
 * TagCollectionAccess.Convert fill the name box and DataSerialization is split into rows. The
 * buttons add, replace, remove and reorder those rows. OK writes them back into DataSerialization
 * and hides the form, while Cancel only hides it. The caller sets DataSerialization before showing
 * the form, then reads IsCanceled and DataSerialization afterwards.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using QUADANIX.ToolExtensions.TagCollection;

namespace QUADANIX.iLEANTools.Calculators
{
    /// <summary>
    /// Edits the "|tag&amp;scale|tag&amp;scale..." list of iAdder, where the scale is a weight.
    /// </summary>
    public partial class frmAdderSettings : Form
    {
        /// <summary>
        /// Set to true by Cancel and to false by OK.
        /// </summary>
        public bool IsCanceled { get; set; }

        /// <summary>
        /// Read on Load to build the rows and rebuilt only by OK. Its "" start splits into a single
        /// empty piece, so a new form shows no rows.
        /// </summary>
        public string DataSerialization { get; set; } = "";

        public frmAdderSettings()
        {
            InitializeComponent();
            Load += FrmAdderSettings_Load;
            lstvAdderSettings.SelectedIndexChanged += LstvAdderSettings_SelectedIndexChanged;
            btnAddUpdate.Click += BtnAddUpdate_Click;
            btnRemove.Click += BtnRemove_Click;
            btnUp.Click += BtnUp_Click;
            btnDown.Click += BtnDown_Click;
            btnOK.Click += BtnOK_Click;
            btnCancel.Click += BtnCancel_Click;
        }

        private void FrmAdderSettings_Load(object sender, EventArgs e)
        {
            cbxTagName.Items.Clear();
            List<string> tagNameList = TagCollectionAccess.Convert();
            // If Convert yields null or no names, the box stays empty and nothing is preselected,
            // but a name can still be typed.
            if (tagNameList != null && tagNameList.Count > 0)
            {
                cbxTagName.Items.AddRange(tagNameList.ToArray());
                cbxTagName.Text = cbxTagName.Items[0].ToString();
            }
            lstvAdderSettings.Items.Clear();
            // For example, "|TotalPieces&1|GoodPieces&-1" splits into "", "TotalPieces&1" and
            // "GoodPieces&-1", giving two rows.
            foreach (string setting in DataSerialization.Split('|'))
            {
                // The empty piece before the leading '|' and malformed pieces are skipped.
                string[] data = setting.Split('&');
                if (data.Length == 2)
                {
                    lstvAdderSettings.Items.Add(new ListViewItem(data));
                }
            }
        }

        private void LstvAdderSettings_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstvAdderSettings.SelectedItems.Count > 0)
            {
                // Copying the row into the fields lets Add/Update replace its scale in place.
                cbxTagName.Text = lstvAdderSettings.SelectedItems[0].SubItems[0].Text;
                txtScale.Text = lstvAdderSettings.SelectedItems[0].SubItems[1].Text;
            }
        }

        private void BtnAddUpdate_Click(object sender, EventArgs e)
        {
            string name = cbxTagName.Text.Trim();
            string scale = txtScale.Text.Trim();
            // Empty fields are ignored without a message, and the scale is kept as text, not
            // checked as a number.
            if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(scale))
                return;
            // Check special characters
            if (name.Contains("|") || name.Contains("&") || scale.Contains("|") || scale.Contains("&"))
                return;
            foreach (ListViewItem item in lstvAdderSettings.Items)
            {
                // The tag name is the key, so an existing name only gets its scale replaced.
                if (item.SubItems[0].Text == name)
                {
                    item.SubItems[1].Text = scale;
                    return;
                }
            }
            lstvAdderSettings.Items.Add(new ListViewItem(new string[] { name, scale }));
        }

        private void BtnRemove_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in lstvAdderSettings.SelectedItems)
            {
                lstvAdderSettings.Items.Remove(item);
            }
        }

        private void BtnUp_Click(object sender, EventArgs e)
        {
            MoveSelectedItem(-1);
        }

        private void BtnDown_Click(object sender, EventArgs e)
        {
            MoveSelectedItem(1);
        }

        private void MoveSelectedItem(int step)
        {
            if (lstvAdderSettings.SelectedItems.Count == 0)
                return;
            ListViewItem selectedItem = lstvAdderSettings.SelectedItems[0];
            // A step of -1 moves the row up and +1 moves it down. With 3 rows, the last row (index
            // 2) moving down gets index 3 and stays put.
            int index = selectedItem.Index + step;
            // The first row cannot move up, nor the last one down.
            if (index < 0 || index >= lstvAdderSettings.Items.Count)
                return;
            lstvAdderSettings.Items.Remove(selectedItem);
            // Removing first shifts the later rows. A row at index 1 moving down is reinserted at
            // 2, which is then the end of a two-row list.
            lstvAdderSettings.Items.Insert(index, selectedItem);
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            // Starting from "" makes the row order the piece order. An empty list yields "".
            DataSerialization = "";
            foreach (ListViewItem item in lstvAdderSettings.Items)
            {
                DataSerialization += string.Format("|{0}&{1}", item.SubItems[0].Text, item.SubItems[1].Text);
            }
            // Hide leaves the form undisposed, so the editor can still read the result.
            IsCanceled = false;
            Hide();
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            // DataSerialization keeps the value it had before the form was shown.
            IsCanceled = true;
            Hide();
        }
    }
}
