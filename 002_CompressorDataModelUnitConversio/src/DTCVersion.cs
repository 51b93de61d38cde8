/*
 * Read-only version variable that shows MajorVersion, MinorVersion and Revision as
 * major.minor.revision, e.g. 2, 1 and 5 give "2.1.5". Five registers give raw words, reading and
 * writing need factory level, and any write to Value throws InvalidOperationException.
 */
using System;

namespace CompressorData.Model.UnitConversion.Types
{
    public class DTCVersion : CompressorVariableBase
    {
        #region Constants

        protected const string FORMAT_ADDRESS_INFO = "{0}; {1}";
        protected const string FORMAT_VERSION = "{0}.{1}.{2}";

        #endregion Constants

        #region Properties

        [GeneratedProperty(GeneratedProperty.VariablePropertyType.Register)]
        public Register MajorVersion { get; set; }
        [GeneratedProperty(GeneratedProperty.VariablePropertyType.Register)]
        public Register MinorVersion { get; set; }
        [GeneratedProperty(GeneratedProperty.VariablePropertyType.Register)]
        public Register Revision { get; set; }
        [GeneratedProperty(GeneratedProperty.VariablePropertyType.Register)]
        public Register RevisionDate { get; set; }
        [GeneratedProperty(GeneratedProperty.VariablePropertyType.Register)]
        public Register RevisionTime { get; set; }

        #endregion Properties

        #region CompressorVariableBase implementation

        public override ushort Address
        {
            // MajorVersion must be set; its IntegralValue is where Addresses starts.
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
            // All three registers must be set; a null one throws NullReferenceException.
            get { return string.Format(FORMAT_VERSION, MajorVersion.Value, MinorVersion.Value, Revision.Value); }
            set { throw new InvalidOperationException(ERROR_WRITING_CALCULATED_PROP); }
        }

        public override UInt16[] GetRawValue()
        {
            // RevisionDate and RevisionTime add raw words but not text; unset registers are left
            // out, so the word count can be anything from zero to five.
            return GetRawValues(MajorVersion, MinorVersion, Revision, RevisionDate, RevisionTime);
        }

        #endregion CompressorVariableBase implementation

    }
}
