/*
 * Units of time, declared from smallest to largest, second to day.
 */
namespace QUADANIX.iLEANTools.Timer
{
    public enum TimeType
    {
        Second,
        Minute,
        Hour,
        Day,
    }
}
