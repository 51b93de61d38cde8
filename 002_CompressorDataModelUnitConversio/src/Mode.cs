namespace CompressorData.Model.UnitConversion.Types
{
    /// <summary>
    /// A variable whose value is text rather than a number.
    /// </summary>
    public class Mode : CompressorVariable<string>
    {
    }
}
