/*
 * Read-only version variable that shows MajorVersion and MinorVersion as major-minor with the
 * minor part padded to two digits, e.g. 3 and 7 give "3-07". Raw words come from three registers,
 * and reading and writing both need factory level.
 */
using System;

namespace CompressorData.Model.UnitConversion.Types
{
    public class DTCConfigVersion : CompressorVariableBase
    {
        #region Constants

        protected const string FORMAT_ADDRESS_INFO = "{0}; {1}";
        protected const string FORMAT_VERSION = "{0}-{1:00}";

        #endregion Constants

        #region Properties

        [GeneratedProperty(GeneratedProperty.VariablePropertyType.Register)]
        public Register MajorVersion { get; set; }
        [GeneratedProperty(GeneratedProperty.VariablePropertyType.Register)]
        public Register MinorVersion { get; set; }
        [GeneratedProperty(GeneratedProperty.VariablePropertyType.Register)]
        public Register Revision { get; set; }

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
            get { return string.Format(FORMAT_VERSION, MajorVersion.Value, (int)MinorVersion.Value); }
            set { throw new InvalidOperationException(ERROR_WRITING_CALCULATED_PROP); }
        }

        public override UInt16[] GetRawValue()
        {
            // Revision adds a raw word and an address but no part of the text.
            return GetRawValues(MajorVersion, MinorVersion, Revision);
        }

        #endregion CompressorVariableBase implementation

    }
}
