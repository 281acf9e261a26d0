namespace QUADANIX.iLEANTools.Calculators
{
    /// <summary>
    /// Edits the "|tag&amp;exponent|tag&amp;exponent..." list of iMultiplier: the adder's form with
    /// its own title and scale heading.
    /// </summary>
    public class frmMultiplierSettings : frmAdderSettings
    {
        public frmMultiplierSettings()
        {
            Name = "frmMultiplierSettings";
            Text = "Multiplier Settings";
            colScale.Text = "Exponent";
        }
    }
}
