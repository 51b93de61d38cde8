/*
 * Read-only version variable that joins MajorVersion and MinorVersion with a dot, e.g. 4 and 5
 * give "4.5", without the two-digit padding DTCConfigVersion uses. Both registers give raw words,
 * and reading and writing need factory level.
 */
using System;

namespace CompressorData.Model.UnitConversion.Types
{
    public class VLTVersion : CompressorVariableBase
    {
        #region Properties

        [GeneratedProperty(GeneratedProperty.VariablePropertyType.Register)]
        public Register MajorVersion { get; set; }
        [GeneratedProperty(GeneratedProperty.VariablePropertyType.Register)]
        public Register MinorVersion { get; set; }

        #endregion Properties

        #region CompressorVariableBase implementation

        public override ushort Address
        {
            // MajorVersion must be set; its IntegralValue is the first address.
            get { return MajorVersion.IntegralValue; }
        }

        public override string AddressString
        {
            get
            {
                // Shows the version text where other types show an address.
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
            // Both registers and their values must be set; a null one throws
            // NullReferenceException.
            get { return MajorVersion.Value.ToString() + '.' + MinorVersion.Value.ToString(); }
            set { throw new InvalidOperationException(ERROR_WRITING_CALCULATED_PROP); }
        }

        public override UInt16[] GetRawValue()
        {
            return GetRawValues(MajorVersion, MinorVersion);
        }

        #endregion CompressorVariableBase implementation

    }
}
