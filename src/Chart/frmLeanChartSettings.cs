/*
 * Lets the user edit a list of chart series entries, each holding a tag name, alias, fill color,
 * line color and line width, and passes them to and from the caller as one delimited string. The
 * Load handler fills the editor combos and parses DataSerialization into ListView rows, so the
 * caller must set that property before the form is first shown. Add/Update, Remove, Up and Down
 * change the rows. OK writes the rows back into DataSerialization in list order, and both OK and
 * Cancel hide the form and record the outcome in IsCanceled.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;

using QUADANIX.ToolExtensions.TagCollection;

namespace QUADANIX.iLEANTools.Chart
{
    public partial class frmLeanChartSettings : Form
    {
        #region Properties

        /// <summary>
        /// Set to false by OK and true by Cancel, and left unchanged if the form is closed any
        /// other way.
        /// </summary>
        public bool IsCanceled { get; set; }
        /// <summary>
        /// Records are separated by '|' and fields by '&amp;', in the order name, alias, fill
        /// color, line color, width, for example "|Tag1&amp;Speed&amp;Blue&amp;White&amp;1".
        /// </summary>
        public string DataSerialization { get; set; } = "";

        #endregion

        #region Initializer

        /// <summary>
        /// Handlers are attached after InitializeComponent because the controls must exist first.
        /// </summary>
        public frmLeanChartSettings()
        {
            InitializeComponent();

            Load += new EventHandler(FrmLeanChartSettings_Load);
            lstvBarChart.SelectedIndexChanged += new EventHandler(LstvBarChart_SelectedIndexChanged);
            btnAddUpdate.Click += new EventHandler(BtnAddUpdate_Click);
            btnRemove.Click += new EventHandler(BtnRemove_Click);
            btnUp.Click += new EventHandler(BtnUp_Click);
            btnDown.Click += new EventHandler(BtnDown_Click);
            btnOK.Click += new EventHandler(BtnOK_Click);
            btnCancel.Click += new EventHandler(BtnCancel_Click);

            InitToolTip();
        }

        /// <summary>
        /// Khoi tao ToolTip
        /// </summary>
        private void InitToolTip()
        {
            // Balloon tips appear after one second and stay for ten seconds.
            ToolTip toolTip = new ToolTip()
            {
                ToolTipTitle = "Help",
                ToolTipIcon = ToolTipIcon.Info,
                IsBalloon = true,
                AutoPopDelay = 10000,
                InitialDelay = 1000,
            };
            toolTip.SetToolTip(this.cbxSelectedName, "Select the tag name.");
            toolTip.SetToolTip(this.txtSelectedAlias, "Enter the alias of tag.");
            toolTip.SetToolTip(this.cbxFillColor, "Select the fill color of tag's chart");
            toolTip.SetToolTip(this.cbxLineColor, "Select the line color of tag's chart");
            toolTip.SetToolTip(this.cbxLineWidth, "Select the line width of tag's chart");
        }

        #endregion

        #region Methods

        private void FrmLeanChartSettings_Load(object sender, EventArgs e)
        {
            cbxSelectedName.Items.Clear();

            // A null or empty tag list leaves the name combo empty with no default selection.
            List<string> tagList = TagCollectionAccess.Convert();

            if (tagList != null && tagList.Count > 0)
            {
                cbxSelectedName.Items.AddRange(tagList.ToArray());
                cbxSelectedName.Text = cbxSelectedName.Items[0].ToString();
            }

            cbxFillColor.DrawItem += Color_DrawItem;
            cbxLineColor.DrawItem += Color_DrawItem;

            // The public static properties declared on Color are the named colors, so each entry
            // is a name that Color.FromName can turn back into a color when the item is drawn.
            PropertyInfo[] colorProperties = typeof(Color).GetProperties(BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Static);

            foreach (var info in colorProperties)
            {
                cbxLineColor.Items.Add(info.Name);
                cbxLineColor.Text = "White";

                cbxFillColor.Items.Add(info.Name);
                cbxFillColor.Text = "Blue";
            }

            // Offers widths "1" to "5" and selects "1" by default.
            for (int i = 1; i <= 5; i++)
            {
                cbxLineWidth.Items.Add(i.ToString());
            }

            cbxLineWidth.Text = cbxLineWidth.Items[0].ToString();

            lstvBarChart.Items.Clear();

            // An empty string means no saved rows.
            if (DataSerialization == "")
                return;

            var data = DataSerialization.Split('|');

            int dataLength = data.Length;

            if (dataLength == 0)
                return;

            for (int i = 0; i < dataLength; i++)
            {
                var fields = data[i].Split('&');

                // Records with any other field count are skipped. This also drops the empty first
                // element that the leading '|' written by OK produces: "|A&a&Blue&White&1" splits
                // into "" and one 5-field record.
                if (fields.Length == 5)
                {
                    lstvBarChart.Items.Add(new ListViewItem(fields));
                }
            }
        }

        /// <summary>
        /// Owner-draw handler for both color combos: it draws the color name, then a swatch of that
        /// color starting 110 pixels to the right. Any exception while drawing is swallowed so
        /// painting continues.
        /// </summary>
        private void Color_DrawItem(object sender, DrawItemEventArgs e)
        {
            try
            {
                var graphics = e.Graphics;
                var bounds = e.Bounds;

                // Index is -1 when there is no item to draw.
                if (e.Index >= 0)
                {
                    var itemText = ((ComboBox)sender).Items[e.Index].ToString();
                    var font = new Font("Microsoft Sans Serif", 9.0F, FontStyle.Regular);
                    var brush = new SolidBrush(Color.FromName(itemText));

                    graphics.DrawString(itemText, font, Brushes.Black, bounds.X, bounds.Top);
                    graphics.FillRectangle(brush, bounds.X + 110, bounds.Y + 5, bounds.Width - 10, bounds.Height - 10);
                    font.Dispose();
                    brush.Dispose();
                }
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Copies the selected row's five columns back into the editors so that Add/Update can
        /// overwrite that row.
        /// </summary>
        private void LstvBarChart_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstvBarChart.SelectedItems.Count <= 0)
                return;

            cbxSelectedName.Text = lstvBarChart.SelectedItems[0].SubItems[0].Text;
            txtSelectedAlias.Text = lstvBarChart.SelectedItems[0].SubItems[1].Text;
            cbxFillColor.Text = lstvBarChart.SelectedItems[0].SubItems[2].Text;
            cbxLineColor.Text = lstvBarChart.SelectedItems[0].SubItems[3].Text;
            cbxLineWidth.Text = lstvBarChart.SelectedItems[0].SubItems[4].Text;
        }

        /// <summary>
        /// Rejects input silently if any field is empty after trimming or contains '|' or '&amp;',
        /// because those characters would break the serialized format. A row whose name matches an
        /// existing row replaces the other four columns of the first such row, and any other row is
        /// appended. For example, re-adding "Tag1" with width "3" changes only the width of the
        /// existing Tag1 row.
        /// </summary>
        private void BtnAddUpdate_Click(object sender, EventArgs e)
        {
            var name = cbxSelectedName.Text.Trim();
            var alias = txtSelectedAlias.Text.Trim();
            var fillColor = cbxFillColor.Text.Trim();
            var lineColor = cbxLineColor.Text.Trim();
            var lineWidth = cbxLineWidth.Text.Trim();

            // Kiem tra dieu kien
            if (string.IsNullOrEmpty(name)
                || string.IsNullOrEmpty(alias)
                || string.IsNullOrEmpty(fillColor)
                || string.IsNullOrEmpty(lineColor)
                || string.IsNullOrEmpty(lineWidth)
                || name.Contains("|")
                || name.Contains("&")
                || alias.Contains("|")
                || alias.Contains("&")
                || fillColor.Contains("|")
                || fillColor.Contains("&")
                || lineColor.Contains("|")
                || lineColor.Contains("&")
                || lineWidth.Contains("|")
                || lineWidth.Contains("&"))
                return;

            // Add hoac Update
            foreach (ListViewItem item in lstvBarChart.Items)
            {
                if (item.SubItems[0].Text == name)
                {
                    item.SubItems[1].Text = alias;
                    item.SubItems[2].Text = fillColor;
                    item.SubItems[3].Text = lineColor;
                    item.SubItems[4].Text = lineWidth;
                    return;
                }
            }

            lstvBarChart.Items.Add(new ListViewItem(new string[] { name, alias, fillColor, lineColor, lineWidth }));
        }

        /// <summary>
        /// MultiSelect is off, so at most one row is removed.
        /// </summary>
        private void BtnRemove_Click(object sender, EventArgs e)
        {
            if (lstvBarChart.SelectedItems.Count <= 0)
                return;

            foreach (ListViewItem item in lstvBarChart.SelectedItems)
            {
                lstvBarChart.Items.Remove(item);
            }
        }

        /// <summary>
        /// Moves the selected row one place up by removing it and inserting it at index - 1.
        /// Nothing happens if it is already first.
        /// </summary>
        private void BtnUp_Click(object sender, EventArgs e)
        {
            if (lstvBarChart.SelectedItems.Count <= 0)
                return;

            var item = lstvBarChart.SelectedItems[0];
            var index = item.Index;

            if (index > 0)
            {
                lstvBarChart.Items.RemoveAt(index);
                lstvBarChart.Items.Insert(index - 1, item);
            }
        }

        /// <summary>
        /// Mirrors Up, and does nothing when the row is already last.
        /// </summary>
        private void BtnDown_Click(object sender, EventArgs e)
        {
            if (lstvBarChart.SelectedItems.Count <= 0)
                return;

            var item = lstvBarChart.SelectedItems[0];
            var index = item.Index;

            if (index < lstvBarChart.Items.Count - 1)
            {
                lstvBarChart.Items.RemoveAt(index);
                lstvBarChart.Items.Insert(index + 1, item);
            }
        }

        /// <summary>
        /// Rebuilds the string from scratch, prefixing each row with '|'. Two rows give
        /// "|A&amp;a&amp;Blue&amp;White&amp;1|B&amp;b&amp;Red&amp;Black&amp;2", and no rows give
        /// "".
        /// </summary>
        private void BtnOK_Click(object sender, EventArgs e)
        {
            DataSerialization = "";

            foreach (ListViewItem item in lstvBarChart.Items)
            {
                DataSerialization += string.Format("|{0}&{1}&{2}&{3}&{4}", item.SubItems[0].Text, item.SubItems[1].Text,
                    item.SubItems[2].Text, item.SubItems[3].Text, item.SubItems[4].Text);
            }

            IsCanceled = false;

            // Hide rather than Close keeps the form object alive, so the caller can read its
            // properties afterwards.
            Hide();
        }

        /// <summary>
        /// DataSerialization keeps its previous value, so edits made in the dialog are not
        /// returned.
        /// </summary>
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            IsCanceled = true;

            Hide();
        }

        #endregion
    }
}
