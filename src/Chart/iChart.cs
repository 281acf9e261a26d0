/*
 * A Windows Forms chart keeps its first title, chart area and series in step with grouped settings
 * objects, and fills its first series from a driver once that driver finishes construction. The
 * constructor routes each settings object's PropertyChanged to a matching Set method, and
 * assigning a whole settings object reapplies it at once. The Collection string is edited in the
 * designer through BarChartSettingsEditor and lists one point per '|'-separated entry. When the
 * driver raises ConstructionCompleted, each listed point is added with its tag's current value and
 * rewritten whenever that tag's value changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using QUADANIX.iLEANTools.License;
using QUADANIX.ToolExtensions.ExtensionMethods;

namespace QUADANIX.iLEANTools.Chart
{
    [DisplayName("iLEANTools")]
    public class iChart : System.Windows.Forms.DataVisualization.Charting.Chart
    {
        private iDriver driver;

        [Category("QUADANIX Settings")]
        [Description("Select driver object.")]
        public iDriver Driver
        {
            get { return driver; }
            // The ConstructionCompleted subscription moves from the old driver to the new one, so
            // a replaced driver no longer fills this chart; assigning null only detaches.
            set
            {
                if (driver != null) driver.ConstructionCompleted -= Driver_ConstructionCompleted;
                driver = value;
                if (driver != null) driver.ConstructionCompleted += Driver_ConstructionCompleted;
            }
        }

        /// <summary>
        /// The constructor subscribes to the PropertyChanged event of this initial instance.
        /// </summary>
        private TitleSettings titleSettings = new TitleSettings();
        [Category("QUADANIX Settings")]
        [Description("Settings of chart title.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TitleSettings TitleSettings
        {
            get { return titleSettings; }
            set
            {
                titleSettings = value;
                SetTitleSettings();
            }
        }
        private AreaSettings areaSettings = new AreaSettings();
        [Category("QUADANIX Settings")]
        [Description("Settings of chart area.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public AreaSettings AreaSettings
        {
            get { return areaSettings; }
            set
            {
                areaSettings = value;
                SetAreaSettings();
            }
        }
        private LabelSettings labelSettings = new LabelSettings();
        [Category("QUADANIX Settings")]
        [Description("Settings of label.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LabelSettings LabelSettings
        {
            get { return labelSettings; }
            set
            {
                labelSettings = value;
                SetLabelSettings();
            }
        }
        private AxisSettings axisXSettings = new AxisSettings() { Title = "X" };
        [Category("QUADANIX Settings")]
        [Description("Settings of axis X.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public AxisSettings AxisXSettings
        {
            get { return axisXSettings; }
            set
            {
                axisXSettings = value;
                SetAxisXSettings();
            }
        }
        private AxisSettings axisYSettings = new AxisSettings() { Title = "Y" };
        [Category("QUADANIX Settings")]
        [Description("Settings of axis Y.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public AxisSettings AxisYSettings
        {
            get { return axisYSettings; }
            set
            {
                axisYSettings = value;
                SetAxisYSettings();
            }
        }
        /// <summary>
        /// Column is the default type; SetChartType applies it only to the first series.
        /// </summary>
        public SeriesChartType chartType = SeriesChartType.Column;
        [Category("QUADANIX Settings")]
        [Description("Choose chart type.")]
        public SeriesChartType ChartType
        {
            get { return chartType; }
            set
            {
                chartType = value;
                SetChartType();
            }
        }
        /// <summary>
        /// Read only when the driver completes construction; each entry is
        /// TagName&amp;Alias&amp;FillColor&amp;LineColor&amp;LineWidth, e.g.
        /// "T1&amp;Pump&amp;Red&amp;Black&amp;2".
        /// </summary>
        [Category("QUADANIX Settings")]
        [Description("Point collection of chart.")]
        [Editor(typeof(BarChartSettingsEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string Collection { get; set; } = "";

        /// <summary>
        /// Each lambda reapplies the whole group, so a change to any one property of a settings
        /// object rewrites every chart property that group controls.
        /// </summary>
        public iChart()
        {
            titleSettings.PropertyChanged += () => SetTitleSettings();
            areaSettings.PropertyChanged += () => SetAreaSettings();
            labelSettings.PropertyChanged += () => SetLabelSettings();
            axisXSettings.PropertyChanged += () => SetAxisXSettings();
            axisYSettings.PropertyChanged += () => SetAxisYSettings();
        }

        /// <summary>
        /// Unlike the other Set methods, this one creates a title whenever none exists, at run time
        /// too; each Set method also clears all legends.
        /// </summary>
        private void SetTitleSettings()
        {
            Legends.Clear();
            if (Titles.Count == 0)
            {
                Titles.Clear();
                Titles.Add("QUADANIX");
            }
            if (Titles.Count == 0) return;
            Titles[0].Text = titleSettings.Text;
            Titles[0].Font = titleSettings.Font;
            Titles[0].BackColor = titleSettings.BackColor;
            Titles[0].ForeColor = titleSettings.ForeColor;
        }
        private void SetAreaSettings()
        {
            Legends.Clear();
            // A default area is created only in the designer; at run time a chart with no area is
            // left unchanged by the return below.
            if (ChartAreas.Count == 0 && LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                ChartAreas.Clear();
                ChartAreas.Add("QUADANIX");
            }
            if (ChartAreas.Count == 0) return;
            ChartAreas[0].BackColor = areaSettings.PrimaryColor;
            ChartAreas[0].BackSecondaryColor = areaSettings.SecondaryColor;
            ChartAreas[0].BackGradientStyle = areaSettings.GradientStyle;
            ChartAreas[0].BackHatchStyle = areaSettings.HatchStyle;
            ChartAreas[0].Area3DStyle.Enable3D = areaSettings.Enable3DStyle;
            ChartAreas[0].AxisX.MajorGrid.Enabled = areaSettings.EnableGridX;
            ChartAreas[0].AxisY.MajorGrid.Enabled = areaSettings.EnableGridY;
        }
        private void SetLabelSettings()
        {
            Legends.Clear();
            // As with areas, a default series is created only at design time; with no series at
            // run time, nothing is applied.
            if (Series.Count == 0 && LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                Series.Clear();
                Series.Add("QUADANIX");
            }
            if (Series.Count == 0) return;
            // Binds the first series to the first area by name, so it is drawn in the area the
            // other Set methods configure.
            Series[0].ChartArea = ChartAreas[0].Name;
            Series[0].IsValueShownAsLabel = labelSettings.IsValueShown;
            // The value is followed by the label text, e.g. a value of 12 with Label "kg" displays
            // "12 kg".
            Series[0].LabelFormat = "{0} " + labelSettings.Label;
            Series[0].Font = labelSettings.Font;
            Series[0].LabelBackColor = labelSettings.BackColor;
            Series[0].LabelForeColor = labelSettings.ForeColor;
            Series[0].LabelBorderColor = labelSettings.BorderColor;
            Series[0].LabelBorderWidth = labelSettings.BorderWidth;
        }
        private void SetAxisXSettings()
        {
            Legends.Clear();
            if (ChartAreas.Count == 0 && LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                ChartAreas.Clear();
                ChartAreas.Add("QUADANIX");
            }
            if (ChartAreas.Count == 0) return;
            ChartAreas[0].AxisX.Title = axisXSettings.Title;
            ChartAreas[0].AxisX.TitleFont = axisXSettings.Font;
            ChartAreas[0].AxisX.TitleForeColor = axisXSettings.ForeColor;
        }
        private void SetAxisYSettings()
        {
            Legends.Clear();
            if (ChartAreas.Count == 0 && LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                ChartAreas.Clear();
                ChartAreas.Add("QUADANIX");
            }
            if (ChartAreas.Count == 0) return;
            ChartAreas[0].AxisY.Title = axisYSettings.Title;
            ChartAreas[0].AxisY.TitleFont = axisYSettings.Font;
            ChartAreas[0].AxisY.TitleForeColor = axisYSettings.ForeColor;
        }
        private void SetChartType()
        {
            Legends.Clear();
            if (Series.Count == 0 && LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                Series.Clear();
                Series.Add("QUADANIX");
            }
            if (Series.Count == 0) return;
            Series[0].ChartType = chartType;
        }

        /// <summary>
        /// License management starts before any data check, so it runs even when Collection is
        /// empty or yields no points.
        /// </summary>
        private void Driver_ConstructionCompleted()
        {
            LicenseManagement.Instance.Start();
            if (string.IsNullOrEmpty(Collection)) return;

            var data = Deserialization();
            if (data == null) return;
            // All points go into the first series, which SetLabelSettings and SetChartType also
            // style.
            var dataPoints = Series[0].Points;
            foreach (var point in data)
            {
                var tag = driver.GetTagByName(point.TagName);
                // Declared inside the loop, so each handler captures its own index and updates
                // only its own point.
                int index = 0;
                // The index assigned inside this action is the one the value handler later reads
                // to find the point.
                this.SynchronizedInvokeAction(() =>
                {
                    index = dataPoints.AddXY(point.Alias, tag.Value);
                    // The chart replaces the #VALY keyword with the point's Y value, giving a
                    // tooltip like "Pump : 12 kg".
                    dataPoints[index].ToolTip = point.Alias + " : #VALY " + labelSettings.Label;
                    dataPoints[index].Color = point.FillColor;
                    dataPoints[index].BorderColor = point.LineColor;
                    dataPoints[index].BorderWidth = point.LineWidth;
                });
                // These handlers are never removed, so the tags keep updating this chart for as
                // long as they raise events.
                tag.TagValueChanged += new TagValueHandler((sender, e) =>
                {
                    this.SynchronizedInvokeAction(() =>
                    {
                        dataPoints[index].SetValueY(tag.Value);
                        // The axes are rescaled so that a new value outside the previous range
                        // still fits, and Invalidate makes the chart redraw with it.
                        ChartAreas[0].RecalculateAxesScale();
                        Invalidate();
                    });
                });
            }
        }
        /// <summary>
        /// Entries that do not split into exactly five fields are skipped without error, e.g.
        /// "A&amp;a&amp;Red&amp;Blue&amp;1|bad" yields one point; a width that is not an integer
        /// makes int.Parse throw.
        /// </summary>
        private List<ChartPoint> Deserialization()
        {
            var tagDatas = Collection.Split('|');
            int n = tagDatas.Length;
            if (n == 0) return null;
            var chartPoints = new List<ChartPoint>();
            for (int i = 0; i < n; i++)
            {
                var data = tagDatas[i].Split('&');
                if (data.Length == 5)
                {
                    chartPoints.Add(new ChartPoint()
                    {
                        TagName = data[0],
                        Alias = data[1],
                        FillColor = Color.FromName(data[2]),
                        LineColor = Color.FromName(data[3]),
                        LineWidth = int.Parse(data[4]),
                    });
                }
            }
            return chartPoints;
        }
    }

    // Property editor for Collection.
    public class BarChartSettingsEditor : QUADANIX.ToolExtensions.PropertyEditor.PropertyEditorBase
    {
        /// <summary>
        /// Holds the form from the last GetEditControl call so GetEditedValue can read its result.
        /// </summary>
        private frmLeanChartSettings control;
        /// <summary>
        /// The form is seeded with the current serialized string so existing points can be edited
        /// instead of re-entered.
        /// </summary>
        protected override System.Windows.Forms.Control GetEditControl(string PropertyName, object CurrentValue)
        {
            control = new frmLeanChartSettings()
            {
                DataSerialization = (string)CurrentValue
            };
            return control;
        }
        /// <summary>
        /// The edited string replaces the property value only when a form exists and was not
        /// canceled; otherwise the old value is kept.
        /// </summary>
        protected override object GetEditedValue(System.Windows.Forms.Control EditControl, string PropertyName, object OldValue)
        {
            if (control == null) return OldValue;
            if (!control.IsCanceled)
            {
                return control.DataSerialization;
            }
            else
            {
                return OldValue;
            }
        }
    }
}
