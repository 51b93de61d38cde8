using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using CompressorData.Model;
using CompressorData.Model.UnitConversion.Types;
using CompressorData.Model.Xml;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The compressor variables over their registers, and the configuration file.
    /// </summary>
    public class CompressorVariableTests
    {
        private static Register Raw(object value)
        {
            return new Register { IntegralValue = 0x100, Value = value };
        }

        [Fact]
        public void MasksKeepTheBitsOutsideTheMask()
        {
            IndexedMode indexed = new IndexedMode { Mask = 0x000F, Source = Raw((ushort)0x1234) };
            Assert.Equal(4, Convert.ToInt32(indexed.Value));
            indexed.Value = (ushort)5;
            Assert.Equal(new ushort[] { 0x1235 }, indexed.GetRawValue());
            BitwiseMode bitwise = new BitwiseMode { Mask = 0x00FF, Source = Raw((ushort)0xF0F0) };
            bitwise.Value = (ushort)0x12;
            Assert.Equal(new ushort[] { 0xF012 }, bitwise.GetRawValue());
            bitwise.Value = bitwise.Value;
            indexed.Value = indexed.Value;
            Assert.Equal(new ushort[] { 0xF012 }, bitwise.GetRawValue());
            Assert.Equal(new ushort[] { 0x1235 }, indexed.GetRawValue());
        }

        [Fact]
        public void ModesAreNamed()
        {
            EnumMode enumMode = new EnumMode { Modes = "Off:0;On:1", Source = Raw((ushort)1) };
            Assert.Equal("On", enumMode.ToString());
            Assert.Equal(new[] { "Off", "On" }, enumMode.ModeStrings);
            IndexedMode indexed = new IndexedMode { Modes = "Off:0;On:1A", Mask = 0xFFFF, Source = Raw((ushort)26) };
            Assert.Equal(new ushort[] { 0, 26 }, indexed.ModeStringValues.Select(mode => mode.Number));
            Assert.Equal("On", indexed.ToString());
            Assert.Equal("001A", indexed.ValueText);
            Assert.Equal(new ushort[] { 0x100 }, indexed.Addresses);
            Assert.Equal("0x0100", indexed.AddressString);
        }

        [Fact]
        public void CalculatedValues()
        {
            SerialNumber serial = new SerialNumber { Format = "{0}-{1}", Part1 = Raw(12), Part2 = Raw(34) };
            Assert.Equal("12-34", serial.ToString());
            Assert.Equal("12-34", serial.ValueText);
            Assert.Equal(new ushort[] { 12, 34 }, serial.GetRawValue());
            DTCVersion version = new DTCVersion { MajorVersion = Raw(1), MinorVersion = Raw(2), Revision = Raw(3) };
            Assert.Equal("1.2.3", version.ToString());
            Assert.Equal("1.2.3", version.ValueText);
            Assert.Equal(2.5f.ToString(), new Temperature { Source = Raw(2.5f) }.ValueText);
            Assert.Equal("4-07", new DTCConfigVersion { MajorVersion = Raw(4), MinorVersion = Raw(7) }.ToString());
            Assert.Equal("2.5", new VLTVersion { MajorVersion = Raw(2), MinorVersion = Raw(5) }.ToString());
            VLTModel model = new VLTModel { C1 = Raw(3.0), C2 = Raw(14.0), C3 = Raw(15.0), C4 = Raw(92.0),
                C5 = Raw((byte)0), C6 = Raw((byte)0), C7 = Raw(0.0), C8 = Raw(0.0), C9 = Raw(0.0), C20 = Raw(0.0) };
            Assert.Equal(3.141592, (double)model.Value, 6);
        }

        [Fact]
        public void WritesThatAreRefused()
        {
            Temperature unbacked = new Temperature();
            Assert.Throws<ReadOnlyRegisterException>(() => unbacked.Value = 20f);
            Assert.Throws<ReadOnlyRegisterException>(() => unbacked.SetRawValue(20));
            SerialNumber serial = new SerialNumber { Format = "{0}", Part1 = Raw(1) };
            Assert.Throws<InvalidOperationException>(() => serial.Value = "2");
            Assert.Throws<InvalidOperationException>(() => serial.Parse("2"));
            Assert.Throws<InvalidOperationException>(() => serial.SetRawValue(2));
            Assert.False(serial.Step(1));
        }

        [Fact]
        public void ParseStepAndRawValueWriteTheSource()
        {
            EnumMode mode = new EnumMode { Modes = "Off:0;On:1", Source = Raw((ushort)0) };
            string changed = null;
            mode.PropertyChanged += (sender, e) => changed = e.PropertyName;
            mode.Parse("1");
            Assert.Equal("On", mode.ToString());
            Assert.Equal(CompressorVariableBase.PROPERTY_VALUE, changed);
            Assert.True(mode.Step(-1));
            Assert.Equal("Off", mode.ToString());
            Assert.False(mode.Step(-1));
            mode.SetRawValue(1);
            Assert.Equal("On", mode.ToString());
            Temperature temperature = new Temperature { Source = Raw(20f) };
            Assert.True(temperature.Step(2));
            Assert.Equal(22f, temperature.Value);
        }

        [Fact]
        public void ConfigurationFileRoundTrip()
        {
            CompressorConfiguration configuration = new CompressorConfiguration
            {
                Parameter = new[]
                {
                    new Parameter { Name = "Mode", TypeName = "EnumMode", Value = "0001" },
                    new Parameter { Name = "Serial", TypeName = "SerialNumber", Value = "000C;0022" }
                }
            };
            XmlSerializer serializer = new XmlSerializer(typeof(CompressorConfiguration));
            StringWriter xml = new StringWriter();
            serializer.Serialize(xml, configuration);
            CompressorConfiguration read = (CompressorConfiguration)serializer.Deserialize(new StringReader(xml.ToString()));
            Assert.Equal(new[] { "Mode:EnumMode:0001", "Serial:SerialNumber:000C;0022" },
                read.Parameter.Select(parameter => parameter.Name + ":" + parameter.TypeName + ":" + parameter.Value));
        }
    }
}
