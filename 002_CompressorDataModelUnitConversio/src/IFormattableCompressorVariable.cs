namespace CompressorData.Model.UnitConversion.Types
{
    /// <summary>
    /// A variable whose value can be shown through a format.
    /// </summary>
    public interface IFormattableCompressorVariable
    {
    }
}
