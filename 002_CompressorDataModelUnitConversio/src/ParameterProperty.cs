namespace CompressorData.Model
{
    /// <summary>
    /// A property of a parameter that a unit system serves.
    /// </summary>
    public class ParameterProperty
    {
    }
}
