/*
 * Pairs a tag with the factor that AdderCalculation multiplies its value by and
 * MultiplierCalculation uses as an exponent.
 */
namespace QUADANIX.iLEANTools.Calculators
{
    using QUADANIX.ToolExtensions.ExtensionMethods;
    using System.Windows.Forms;

    public class CalculationItem
    {
        public ITag Data { get; set; }

        public double Scale { get; set; }
    }
}
