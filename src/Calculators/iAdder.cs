//
// Bộ cộng
//

using System.Collections.Generic;
using System.ComponentModel;
using QUADANIX.iLEANTools.License;
using QUADANIX.ToolExtensions;
using QUADANIX.ToolExtensions.Data;
using QUADANIX.ToolExtensions.ExtensionMethods;

namespace QUADANIX.iLEANTools.Calculators
{
    /// <summary>
    /// Bộ cộng (iADDER)
    /// <para>V1.0: 2020-07-22</para>
    /// </summary>
    [DefaultProperty(nameof(Driver))]
    public class iAdder : Component
    {
        private IContainer components;

        public iAdder()
        {
            InitializeComponent();
        }

        public iAdder(IContainer container)
        {
            // Adding to the container makes the container dispose this component along with the
            // form.
            container.Add(this);
            InitializeComponent();
        }

        #region Thuộc tính/ Properties
        /// <summary>
        /// Trình điều khiển phần cứng/ Hardware driver
        /// </summary>
        [Category("QUADANIX Settings")]
        [Description("Select driver object.")]
        public iDriver Driver
        {
            get => driver;
            // Detaching from the previous driver first keeps one component from being called twice
            // when the driver is reassigned, for example in the designer.
            set
            {
                // Unsubcribe event
                if (driver != null)
                {
                    driver.ConstructionCompleted -= Driver_ConstructionCompleted;
                }

                // Assgin new driver
                driver = value;

                // Subcribe event
                if (driver != null)
                {
                    driver.ConstructionCompleted += Driver_ConstructionCompleted;
                }
            }
        }
        // Biến/ Variables
        private iDriver driver;

        /// <summary>
        /// Kết quả/ result
        /// </summary>
        [Category("QUADANIX Settings")]
        [Description("Select tag result.")]
        [Editor(typeof(ToolExtensions.TagCollection.SmartTagEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string Result { get; set; }
        // Biến/ Variables
        private DataWrapper result;

        /// <summary>
        /// Số chữ số thập phân/ Number of decimal places
        /// </summary>
        [Category("QUADANIX Settings")]
        [Description("Number of decimal places.")]
        public int DecimalPlaces { get; set; }

        /// <summary>
        /// Tập danh sách/ List of terms of addition
        /// </summary>
        [Category("QUADANIX Settings")]
        [Description("List of terms of addition.")]
        [Editor(typeof(AdderSettingsEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string Collection { get; set; } = "";
        #endregion Thuộc tính/ Properties

        #region Driver: Sự kiện và quy trình nền
        // Biến/ Variables
        private List<CalculatorItem> calculatorItems;

        /// <summary>
        /// Sự kiện khởi tạo xong/ Construction complete event
        /// </summary>
        private void Driver_ConstructionCompleted()
        {
            // Start license
            LicenseManagement.Instance.Start();

            // Chưa chọn gì
            if (Collection.Trim() == "")
            {
                return;
            }
            // Stops when no result tag is named, or when the result tag's name occurs anywhere in
            // Collection (a plain substring test), so the output never feeds back into its own
            // sum.
            if (Result == null || Collection.Contains(Result))
            {
                return;
            }

            // Get tag by result
            ITag tagResult = driver.GetTagByName(Result);
            if (tagResult == null)
            {
                return;
            }
            // The wrapper is kept in a field so Calculate can write into it; if the method returns
            // before this point, no action is registered and Calculate never runs.
            result = new DataWrapper(tagResult);

            // Separated by |
            string[] items = Collection.Split('|');
            // String.Split always yields at least one element, so this guard never returns; an
            // empty entry is rejected later by the two-part check.
            int itemCount = items.Length;
            if (itemCount == 0)
            {
                return;
            }

            // Separated by &
            calculatorItems = new List<CalculatorItem>();
            for (int i = 0; i < itemCount; i++)
            {
                string[] item = items[i].Split('&');
                // Each entry must be exactly "tagName&multiplier"; entries with no '&' or more
                // than one are skipped, as are names the driver does not know.
                if (item.Length == 2)
                {
                    // Get data tag
                    ITag tagData = driver.GetTagByName(item[0]);
                    if (tagData != null)
                    {
                        // Parses the multiplier with the current culture; an entry whose
                        // multiplier does not parse is dropped without notice.
                        if (double.TryParse(item[1], out double scale))
                        {
                            calculatorItems.Add(new CalculatorItem { Data = tagData, Scale = scale });
                        }
                    }
                }
            }

            // Add action for tag result
            tagResult.SetActionWithTaskActed(() => { Calculate(); });
        }

        /// <summary>
        /// Tính toán/ Calculate
        /// </summary>
        private void Calculate()
        {
            double result = 0;
            foreach (CalculatorItem item in calculatorItems)
            {
                // If any term's value does not parse, the result is left unchanged for this round
                // rather than being written as a partial sum.
                if (!double.TryParse(item.Data.Value, out double value))
                {
                    return;
                }
                result += (value * item.Scale);
            }
            // Writes the sum with the "N" format, which also inserts group separators, e.g.
            // 1234.567 with DecimalPlaces 2 gives "1,234.57" under en-US culture.
            this.result.Update(result.ToString($"N{DecimalPlaces}"));
        }
        #endregion Driver: Sự kiện và quy trình nền

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }

    #region Thuốc tính phụ trợ
    /// <summary>
    /// Trình soạn thảo AdderEditor/ AdderEditor Editor
    /// </summary>
    public class AdderSettingsEditor : ToolExtensions.PropertyEditor.PropertyEditorBase
    {
        #region Editor handling methods
        // Điều khiển chọn/ Edit control
        private frmAdderSettings control;

        /// <summary>
        /// Lấy điều khiển chọn/ Get edit control
        /// </summary>
        /// <param name="PropertyName">Tên thuộc tính/ Property name</param>
        /// <param name="CurrentValue">Giá trị hiện tại/ Current Value</param>
        /// <returns>Điều khiển chọn/ Edit control</returns>
        protected override System.Windows.Forms.Control GetEditControl(string PropertyName, object CurrentValue)
        {
            // A new form is created on every edit, starting from the current serialized value.
            control = new frmAdderSettings { DataSerialization = (string)CurrentValue };
            return control;
        }

        /// <summary>
        /// Lấy giá trị
        /// </summary>
        /// <param name="EditControl">Điều khiển/ Edit conntrol</param>
        /// <param name="PropertyName">Tên thuộc tính/ Property name</param>
        /// <param name="OldValue">Giá trị cũ/ Old Value</param>
        /// <returns>Giá trị/ Value</returns>
        protected override object GetEditedValue(System.Windows.Forms.Control EditControl, string PropertyName, object OldValue)
        {
            // Không thiết lập
            if (control == null)
            {
                return OldValue;
            }

            // Sử dụng giá trị
            return control.IsCanceled ? OldValue : control.DataSerialization;
        }
        #endregion Editor handling methods
    }

    /// <summary>
    /// Phần tử của calculator
    /// </summary>
    public class CalculatorItem
    {
        /// <summary>
        /// Dữ liệu/ Data
        /// </summary>
        public ITag Data { get; set; }

        /// <summary>
        /// Hệ số nhân/ Scale
        /// </summary>
        public double Scale { get; set; }
    }
    #endregion Thuốc tính phụ trợ
}
