using System;

namespace CompressorData.Model.UnitConversion
{
    /// <summary>
    /// Identifies the unit systems.
    /// </summary>
    public enum eSystemInfo
    {
        eMetricSystem,
        eUsSystem
    }

    /// <summary>
    /// Names and describes a unit system.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ConversionSystemAttribute : Attribute
    {
        public ConversionSystemAttribute(string name, string description)
        {
            Name = name;
            Description = description;
        }

        public string Name { get; private set; }
        public string Description { get; private set; }
        public int SystemId { get; set; }
    }

    /// <summary>
    /// Base of the unit systems, with the conversions they hook to variables.
    /// </summary>
    public abstract class UnitConversionSystemBase
    {
        public delegate object ValueDelegate(object value);
        public delegate string StringDelegate(object value);
    }

    /// <summary>
    /// Conversions that every unit system shares.
    /// </summary>
    public class UnitConversionSystemGlobal : UnitConversionSystemBase
    {
    }
}
