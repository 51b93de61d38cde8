/*
 * Read-only variable that formats up to four registers, Part1 to Part4, through the composite
 * format string in Format, e.g. a format of "{0}-{1}" with 12 and 34 gives "12-34". Raw words come
 * from the set parts, reading and writing need factory level, and ValueText shows this text
 * through ToString.
 */
using System;

namespace CompressorData.Model.UnitConversion.Types
{
    public class SerialNumber : CompressorVariableBase
    {
        #region Data members

        private string format;

        #endregion Data members

        #region Properties

        [GeneratedProperty(GeneratedProperty.VariablePropertyType.Parameter)]
        public string Format
        {
            get { return format; }
            set { format = value; }
        }
        [GeneratedProperty(GeneratedProperty.VariablePropertyType.Register)]
        public Register Part1 { get; set; }
        [GeneratedProperty(GeneratedProperty.VariablePropertyType.Register)]
        public Register Part2 { get; set; }
        [GeneratedProperty(GeneratedProperty.VariablePropertyType.Register)]
        public Register Part3 { get; set; }
        [GeneratedProperty(GeneratedProperty.VariablePropertyType.Register)]
        public Register Part4 { get; set; }

        #endregion Properties

        #region CompressorVariableBase implementation

        public override ushort Address
        {
            // Part1 must be set; its IntegralValue is the first address.
            get { return Part1.IntegralValue; }
        }

        public override string AddressString
        {
            get
            {
                return (string)Value;
            }
        }

        public override RestrictionLevel ReadRestrictionLevel
        {
            get { return RestrictionLevel.ReadFactory; }
        }

        public override RestrictionLevel WriteRestrictionLevel
        {
            get { return RestrictionLevel.WriteFactory; }
        }

        public override object Value
        {
            get 
            {
                // Counts brace characters, not placeholders: "{0}-{1}" splits into five pieces,
                // giving 4 slots; a null Format throws here.
                int numFormats = format.Split(new char[2] { '{', '}' }).Length - 1;
                object[] values = new object[numFormats];
                Register[] parts = new Register[] { Part1, Part2, Part3, Part4 };
                for (int i = 0; i < 4; i++)
                {
                    // At most four slots are filled; slots for unset parts stay null, which
                    // String.Format writes as empty text.
                    if (i < values.Length)
                        values[i] = parts[i] != null ? parts[i].Value : null;
                    else
                        break;
                }
                // Extra arguments are ignored; a placeholder past the filled slots throws
                // FormatException.
                return String.Format(format, values); 
            }
            set { throw new InvalidOperationException(ERROR_WRITING_CALCULATED_PROP); }
        }

        public override UInt16[] GetRawValue()
        {
            return GetRawValues(Part1, Part2, Part3, Part4);
        }

        #endregion CompressorVariableBase implementation

    }
}
