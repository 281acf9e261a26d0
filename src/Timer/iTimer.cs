/*
 * Drives a set of elapsed-time counters from one self-rearming timer. Once the driver finishes
 * construction, the Collection string is parsed into TimerItem objects and the timer starts. Each
 * tick calls Update on every item with TimeRate seconds. TimerSettingsEditor is the design-time
 * editor that produces the Collection string.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing.Design;
using System.Timers;
using QUADANIX.ToolExtensions;
using QUADANIX.ToolExtensions.ExtensionMethods;
using QUADANIX.ToolExtensions.PropertyEditor;

namespace QUADANIX.iLEANTools.Timer
{
	[DefaultProperty("Driver")]
	public class iTimer : Component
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
				if (driver != null) driver.ConstructionCompleted -= Driver_ConstructionCompleted;
				driver = value;
				if (driver != null) driver.ConstructionCompleted += Driver_ConstructionCompleted;
			}
		}

		private int timeRate = 1;
		[Category("QUADANIX Settings"),
		Description("Time rate (second) of timer.")]
		public int TimeRate
		{
			get { return timeRate; }
			set
			{
				// Values below 1 are ignored. The interval field keeps the value in milliseconds
				// (5 gives 5000) and is read at each re-arm, so a change applies from the next
				// tick.
				if (value < 1) return;
				timeRate = value;
				interval = value * 1000;
			}
		}
		private long interval = 1000;
		private System.Timers.Timer tmrLean;
		private Stopwatch stopwatch;
		private List<TimerItem> leanTimerItems;

		[Category("QUADANIX Settings"),
		Description("Select timespan collection."),
		Editor(typeof(TimerSettingsEditor), typeof(UITypeEditor))]
		public string Collection { get; set; } = "";

		public iTimer()
		{
			InitializeComponent();
		}

		public iTimer(IContainer container)
		{
			container.Add(this);
			InitializeComponent();
		}

		private void Driver_ConstructionCompleted()
		{
			License.LicenseManagement.Instance.Start();

			if (string.IsNullOrEmpty(Collection)) return;

			// Entries are split by '|', and each needs exactly four '&'-separated fields: trigger
			// tag name, trigger value, timespan tag name and a TimeType name. An entry with
			// another field count, an unknown tag or an unparsed type is skipped.
			string[] entries = Collection.Split('|');
			int length = entries.Length;
			if (length == 0) return;

			leanTimerItems = new List<TimerItem>();
			for (int i = 0; i < length; i++)
			{
				string[] fields = entries[i].Split('&');
				if (fields.Length != 4) continue;

				ITag triggerTag = driver.GetTagByName(fields[0]);
				string triggerValue = fields[1];
				ITag timespanTag = driver.GetTagByName(fields[2]);
				bool isTimeType = Enum.TryParse(fields[3], out TimeType timeType);

				if (triggerTag == null || timespanTag == null) continue;
				if (!isTimeType) continue;

				// The counter resumes from the timespan tag's current value; a non-numeric value
				// starts it at 0.
				double.TryParse(timespanTag.Value, out double timespan);

				leanTimerItems.Add(new TimerItem(new TimerItemParamerter()
				{
					TriggerTag = triggerTag,
					TriggerValue = triggerValue,
					TimeSpanTag = timespanTag,
					Converter = TimeConverterFactory.GetTimeConverter(timeType)
				}, timespan));
			}

			// With no valid entries, no timer is created at all.
			if (leanTimerItems.Count == 0) return;

			stopwatch = new Stopwatch();
			// AutoReset is false, so each tick fires once and the handler re-arms the timer
			// afterwards, which means passes never overlap.
			tmrLean = new System.Timers.Timer()
			{
				Interval = interval,
				AutoReset = false
			};
			tmrLean.Elapsed += TmrLean_Elapsed;
			tmrLean.Start();
		}

		private void TmrLean_Elapsed(object sender, ElapsedEventArgs e)
		{
			try
			{
				tmrLean.Stop();
				stopwatch.Restart();
				foreach (TimerItem item in leanTimerItems)
				{
					item.Update(timeRate);
				}

				stopwatch.Stop();
				long ms = stopwatch.ElapsedMilliseconds;
				// The time spent updating is taken off the next wait to keep the period steady,
				// e.g. 1000 ms minus a 120 ms pass waits 880 ms; a pass that takes the whole
				// interval or longer re-arms at once (1 ms, the shortest wait).
				if (ms >= interval)
				{
					tmrLean.Interval = 1;
					tmrLean.Start();
				}
				else
				{
					tmrLean.Interval = interval - ms;
					tmrLean.Start();
				}
			}
			catch
			{
				// Re-arms after any exception so one failing pass does not stop the counting; the
				// timer reuses whatever Interval was last set.
				tmrLean.Start();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
				// Clearing Driver detaches the construction handler before the timer is released.
				Driver = null;
				tmrLean?.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();
		}
	}

	public class TimerItem
	{
		private readonly TimerItemParamerter parameter;
		private readonly TimeConverterBase fromConverter;
		private double currentTime;

		public TimerItem(TimerItemParamerter parameter, double currentTime = 0)
		{
			this.parameter = parameter;
			this.currentTime = currentTime;
			fromConverter = TimeConverterFactory.GetTimeConverter(TimeType.Second);
		}

		public void Update(double seconds = 1)
		{
			// The tag value is compared as a string, so the trigger must match exactly; otherwise
			// this tick adds nothing.
			if (parameter.TriggerTag.Value != parameter.TriggerValue) return;
			// Seconds are converted into the item's unit. With a 1-second rate and a Minute
			// converter, each tick adds 1 / 60 ≈ 0.0167, and the total is written unrounded.
			currentTime += fromConverter.Convert(seconds, parameter.Converter);
			parameter.TimeSpanTag.ASynWrite(currentTime.ToString());
		}
	}

	public class TimerItemParamerter
	{
		public ITag TriggerTag { get; set; }
		public string TriggerValue { get; set; }
		public ITag TimeSpanTag { get; set; }
		public TimeConverterBase Converter { get; set; }
	}

	public class TimerSettingsEditor : PropertyEditorBase
	{
		frmTimerSettings control;
		protected override System.Windows.Forms.Control GetEditControl(string PropertyName, object CurrentValue)
		{
			// The form starts from the current Collection string.
			control = new frmTimerSettings()
			{
				DataSerialization = (string)CurrentValue
			};
			return control;
		}

		protected override object GetEditedValue(System.Windows.Forms.Control EditControl, string PropertyName, object OldValue)
		{
			// Returns the form's string as the new Collection value unless the form was canceled
			// or never created.
			if (control == null) return OldValue;
			if (!control.IsCanceled) return control.DataSerialization;
			return OldValue;
		}
	}
}
