/*
 * Single-register float variable that adds three generated-parameter flags saying whether input is
 * absolute or metric and whether output is absolute; this class does no conversion with them.
 */
namespace CompressorData.Model.UnitConversion.Types
{
    public class Temperature : CompressorVariable<float>
    {
        #region Properties

        [GeneratedProperty(GeneratedProperty.VariablePropertyType.Parameter)]
        public bool InputIsAbsolute { get; set; }
        [GeneratedProperty(GeneratedProperty.VariablePropertyType.Parameter)]
        public bool InputIsMetric { get; set; }
        [GeneratedProperty(GeneratedProperty.VariablePropertyType.Parameter)]
        public bool OutputIsAbsolute { get; set; }

        #endregion Properties

    }
}
