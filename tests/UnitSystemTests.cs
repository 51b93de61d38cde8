/*
 * Checks that each unit system type can be created, derives from the global base, and carries a
 * ConversionSystemAttribute whose name, description start and system id match the expected enum
 * value. A type without the attribute gives null and fails at the Name check.
 */
using System;
using CompressorData.Model.UnitConversion;
using UnitConversion.Basic;
using Xunit;

namespace Tests
{
    public class UnitSystemTests
    {
        [Theory]
        [InlineData(typeof(UnitConversionSystemMetric), "Metric", eSystemInfo.eMetricSystem)]
        [InlineData(typeof(UnitConversionSystemUS), "US", eSystemInfo.eUsSystem)]
        public void UnitSystemsCarryTheirNames(Type type, string name, eSystemInfo system)
        {
            Assert.IsAssignableFrom<UnitConversionSystemGlobal>(Activator.CreateInstance(type));
            ConversionSystemAttribute info = (ConversionSystemAttribute)Attribute.GetCustomAttribute(type, typeof(ConversionSystemAttribute));
            Assert.Equal(name, info.Name);
            Assert.StartsWith("Provides unit conversions", info.Description);
            Assert.Equal((int)system, info.SystemId);
        }
    }
}
