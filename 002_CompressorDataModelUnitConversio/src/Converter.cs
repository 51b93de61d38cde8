namespace CompressorData.Model
{
    /// <summary>
    /// A unit converter that a unit system hooks to a variable.
    /// </summary>
    public class Converter
    {
    }
}
