/*
 * Choices for what text, if any, goes with a circular progress display.
 */
namespace QUADANIX.iLEANTools.CircularProgress
{
    public enum TextMode
    {
        None,
        Value,
        Percentage,
        Custom
    }
}
