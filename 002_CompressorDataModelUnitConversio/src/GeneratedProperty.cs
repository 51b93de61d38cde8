using System;

namespace CompressorData.Model.UnitConversion.Types
{
    /// <summary>
    /// Marks a variable's property that the configuration sets, and what kind of value it takes.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class GeneratedProperty : Attribute
    {
        public enum VariablePropertyType
        {
            Scale,
            Register,
            Mask,
            Parameter
        }

        public GeneratedProperty(VariablePropertyType propertyType)
        {
            PropertyType = propertyType;
        }

        public VariablePropertyType PropertyType { get; private set; }
    }
}
