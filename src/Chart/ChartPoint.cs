/*
 * Settings holder for one chart series, pairing a tag name with a display alias and how its fill
 * and line are drawn.
 */
using System.Drawing;
using QUADANIX.ToolExtensions.Converter;

namespace QUADANIX.iLEANTools.Chart
{
    public class ChartPoint
    {
        public string TagName { get; set; }
        public string Alias { get; set; }
        public Color FillColor { get; set; }
        public Color LineColor { get; set; }
        public int LineWidth { get; set; }
    }
}
