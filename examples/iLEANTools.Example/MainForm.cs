using System;
using System.Linq;
using System.Windows.Forms;

namespace QUADANIX.iLEANTools.Example
{
    public partial class MainForm : Form
    {
        public MainForm()
        {
            InitializeComponent();
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            cbxSelected.Items.Add(driver);
            cbxSelected.Items.AddRange(components.Components.Cast<object>().Where(component => component != driver && component != tmrRefresh).ToArray());
            cbxSelected.Items.AddRange(driver.AllTags.ToArray());
            cbxSelected.SelectedIndex = 0;
            driver.Start();
            TmrRefresh_Tick(sender, e);
        }

        private void CbxSelected_SelectedIndexChanged(object sender, EventArgs e)
        {
            grdSelected.SelectedObject = cbxSelected.SelectedItem;
        }

        /// <summary>
        /// A tag's new value reaches the components by itself; after a component's or the driver's
        /// settings change, the driver restarts so the components take them up as at a new run.
        /// </summary>
        private void GrdSelected_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            if (!(grdSelected.SelectedObject is Tag))
                driver.Start();
        }

        private void TmrRefresh_Tick(object sender, EventArgs e)
        {
            lstTags.Items.Clear();
            lstTags.Items.AddRange(driver.AllTags.Select(tag => $"{tag.Name} = {tag.Value}").ToArray());
        }
    }
}
