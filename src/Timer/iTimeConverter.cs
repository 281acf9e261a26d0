/*
 * Keeps one tag holding another tag's number restated in a different time unit. When the driver
 * finishes construction, Driver_ConstructionCompleted resolves both tags and both converters. It
 * then subscribes to the source tag's changes and runs one initial pass. Each pass of Convert
 * parses the source value, converts it, rounds it and writes it asynchronously to the target tag.
 */
using System.ComponentModel;
using System.Drawing.Design;
using QUADANIX.ToolExtensions;
using QUADANIX.ToolExtensions.ExtensionMethods;
using QUADANIX.ToolExtensions.TagCollection;

namespace QUADANIX.iLEANTools.Timer
{
	[DefaultProperty("Driver")]
	public class iTimeConverter : Component
	{
		private iDriver driver;
		private IContainer components;

		[Category("QUADANIX Settings"),
		Description("Select driver object.")]
		public iDriver Driver
		{
			get { return driver; }
			set
			{
				// Detaches from the previous driver first, so only the current driver triggers
				// setup; assigning null just detaches.
				if (driver != null) driver.ConstructionCompleted -= Driver_ConstructionCompleted;
				driver = value;
				if (driver != null) driver.ConstructionCompleted += Driver_ConstructionCompleted;
			}
		}

		[Category("QUADANIX Settings"),
		Description("Select the converted tag."),
		Editor(typeof(SmartTagEditor), typeof(UITypeEditor))]
		public string FromTag { get; set; }

		[Category("QUADANIX Settings"),
		Description("Choose the type of conversion time of FromTag.")]
		public TimeType FromType { get; set; }

		[Category("QUADANIX Settings"),
		Description("Select the convert tag to."),
		Editor(typeof(SmartTagEditor), typeof(UITypeEditor))]
		public string ToTag { get; set; }

		[Category("QUADANIX Settings"),
		Description("Choose the type of conversion time of ToTag.")]
		public TimeType ToType { get; set; }

		[Category("QUADANIX Settings"),
		Description("Number of decimal places.")]
		public int DecimalPalaces { get; set; }

		private TimeConverterBase converterFrom;
		private TimeConverterBase converterTo;
		private ITag tagFrom;
		private ITag tagTo;

		public iTimeConverter()
		{
			InitializeComponent();
		}

		public iTimeConverter(IContainer container)
		{
			container.Add(this);
			InitializeComponent();
		}

		private void Driver_ConstructionCompleted()
		{
			License.LicenseManagement.Instance.Start();

			// Both tag names must be set and must differ after trimming; otherwise nothing is
			// wired and no conversion ever runs.
			if (FromTag == null || ToTag == null || FromTag.Trim() == ToTag.Trim()) return;

			tagFrom = driver.GetTagByName(FromTag);
			tagTo = driver.GetTagByName(ToTag);
			// A name the driver cannot resolve also stops setup here, before any subscription.
			if (tagFrom == null || tagTo == null) return;

			converterFrom = TimeConverterFactory.GetTimeConverter(FromType);
			converterTo = TimeConverterFactory.GetTimeConverter(ToType);

			tagFrom.TagValueChanged += (sender, e) =>
			{
				Convert();
			};

			Convert();
		}

		private void Convert()
		{
			// A source value that does not parse as a double is skipped, leaving the target tag
			// unchanged.
			if (!double.TryParse(tagFrom.Value, out double value)) return;

			// For example, 125 with FromType Second, ToType Minute and DecimalPalaces 2 gives 125
			// / 60 = 2.0833, which rounds to 2.08. Math.Round requires DecimalPalaces to be
			// between 0 and 15.
			double convertedValue = System.Math.Round(converterFrom.Convert(value, converterTo), DecimalPalaces);
			tagTo.ASynWrite(convertedValue.ToString());
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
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
}
