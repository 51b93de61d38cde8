/*
 * Read-only number computed from registers C1 to C9 and C20: a base part from C1 to C4, a scaled
 * 16-bit term from C5 to C8, an offset from C20 and a multiplier from C9. Address is fixed at 0,
 * so Addresses runs from 0 with one slot per set register among all twenty.
 */
using System;

namespace CompressorData.Model.UnitConversion.Types
{
    public class VLTModel : CompressorVariableBase
    {
        #region Data members

        ushort[] rawValues;

        #endregion Data members

        #region Structure

        [GeneratedProperty(GeneratedProperty.VariablePropertyType.Register)]
        public Register C1 { get; set; }
        public Register C2 { get; set; } public Register C3 { get; set; }
        public Register C4 { get; set; } public Register C5 { get; set; }
        public Register C6 { get; set; } public Register C7 { get; set; }
        public Register C8 { get; set; } public Register C9 { get; set; }
        public Register C10 { get; set; } public Register C11 { get; set; }
        public Register C12 { get; set; } public Register C13 { get; set; }
        public Register C14 { get; set; } public Register C15 { get; set; }
        public Register C16 { get; set; } public Register C17 { get; set; }
        public Register C18 { get; set; } public Register C19 { get; set; }
        public Register C20 { get; set; }

        #endregion Structure

        #region CompressorVariableBase implementation

        public override RestrictionLevel ReadRestrictionLevel
        {
            get { return RestrictionLevel.ReadFactory; }
        }

        public override RestrictionLevel WriteRestrictionLevel
        {
            get { return RestrictionLevel.WriteFactory; }
        }

        public override ushort Address
        {
            get { return 0; }
        }

        public override object Value
        {
            get
            {
                // An unset register among C1 to C9 or C20, or a null value in C1 to C8, throws
                // NullReferenceException, and Value is then null.
                try
                {
                    // For C1 1, C2 23, C3 45 and C4 0 this is 1.2345.
                    double charVars =
                        (double)C1.Value +
                        (double)C2.Value / 100.0 +
                        (double)C3.Value / 10000.0 +
                        (double)C4.Value / 1000000.0;
                    // C6 supplies the high byte and C5 the low: 0x12 and 0x34 give 0x1234, which
                    // is 4660.
                    ushort intVarVal = (ushort)((byte)C6.Value << 8 | (byte)C5.Value);
                    // With C7 10000 and C8 50, 4660 becomes 4660 * 1.0 + 0.5 = 4660.5.
                    double intVar = intVarVal * ((double)C7.Value / 10000.0) + (double)C8.Value / 100.0;
                    // A null C20 value gives 0; otherwise the value is truncated before integer
                    // division, so 25000 gives 2 and 9999 gives 0.
                    int intOffSet = C20.Value == null ? 0 : (int)(double)C20.Value / 10000;
                    // A null C9 value gives a multiplier of 1; C9 of 1 doubles the result.
                    int selfCut = C9.Value == null ? 0 : (int)(double)C9.Value;
                    return (charVars + intVar - intOffSet) * (selfCut + 1);
                }
                catch (NullReferenceException)
                {
                    // null property; nothing more to do here.
                    return null;
                }
            }
            set { throw new InvalidOperationException(ERROR_WRITING_CALCULATED_PROP); }
        }

        public override UInt16[] GetRawValue()
        {
            // Also keeps the words in rawValues; unset registers are skipped.
            return rawValues = GetRawValues(C1, C2, C3, C4, C5, C6, C7, C8, C9, C10, C11, C12, C13, C14, C15, C16, C17, C18, C19, C20);
        }

        #endregion CompressorVariableBase implementation
    }
}
