/*
 * Converts time values between seconds, minutes, hours and days. Each converter holds the length
 * of its unit in seconds, and the factory maps a TimeType to a new converter instance.
 */
namespace QUADANIX.iLEANTools.Timer
{
	public abstract class TimeConverterBase
	{
		public abstract double ScaleToSecond { get; }
		/// <summary>
		/// Goes through seconds as the common unit. For example, 90 minutes to hours is 90 * 60 /
		/// 3600 = 1.5.
		/// </summary>
		public double Convert(double value, TimeConverterBase targetConverter)
		{
			// value = s1 * r1
			// value = s2 * r2
			// s1 * r1 = s2 * r2
			// r2 = s1 * r1 / s2
			return value * ScaleToSecond / targetConverter.ScaleToSecond;
		}
	}

	public class SecondConverter : TimeConverterBase
	{
		public override double ScaleToSecond { get; } = 1;
	}

	public class MinuteConverter : TimeConverterBase
	{
		public override double ScaleToSecond { get; } = 60;
	}

	public class HourConverter : TimeConverterBase
	{
		public override double ScaleToSecond { get; } = 3600;
	}

	public class DayConverter : TimeConverterBase
	{
		public override double ScaleToSecond { get; } = 24 * 60 * 60;
	}

	public static class TimeConverterFactory
	{
		public static TimeConverterBase GetTimeConverter(TimeType type)
		{
			switch (type)
			{
				case TimeType.Second: return new SecondConverter();
				case TimeType.Minute: return new MinuteConverter();
				case TimeType.Hour: return new HourConverter();
				case TimeType.Day: return new DayConverter();
				// Any TimeType not listed falls back to seconds, so the factory never returns
				// null.
				default: return new SecondConverter();
			}
		}
	}
}
