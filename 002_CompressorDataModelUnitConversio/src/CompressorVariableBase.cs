/*
 * Abstract base for every compressor variable: derived types supply Value, the raw register words,
 * the first address and the read and write restriction levels, while this class derives the
 * address list, display text, firmware visibility range and change notification from them. Its
 * Parse, SetRawValue and Step refuse or report no change, so a type that only computes its value
 * stays read-only unless it overrides them. Subclasses announce changes through
 * RaisePropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace CompressorData.Model.UnitConversion.Types
{
    public abstract partial class CompressorVariableBase : INotifyPropertyChanged
    {
        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion Events

        #region Constants

        public const string XSD_ATTRIBUTE_ADDRESS = "address";
        public const string XSD_ATTRIBUTE_FNAME = "friendlyname";
        public const string XSD_ATTRIBUTE_NAME = "name";
        public const string XSD_ATTRIBUTE_RAWVALUE = "rawvalue";
        public const string XSD_ATTRIBUTE_TYPE = "type";
        public const string XSD_ATTRIBUTE_VALUE = "value";

        public const string PROPERTY_VALUE = "Value";
        public const string PROPERTY_SHOWFROMVERSION = "ShowFromFWVersion";
        public const string PROPERTY_HIDEFROMVERSION = "HideFromFWVersion";
        public const string PROPERTY_SHOWVARIABLE = "ShowVariable";

        public const string ERROR_WRITING_CALCULATED_PROP = "A calculated variable cannot be written.";

        #endregion Constants

        #region Data members

        string addressString;
        string description;
        /// <summary>
        /// CompressorVariable drops Value writes while this is true.
        /// </summary>
        bool editing;
        KeyValuePair<Converter, UnitConversionSystemBase.StringDelegate> hookedConverter;
        SpecialRegisterType parameterType = SpecialRegisterType.None;
        List<ParameterProperty> parameterValues = null;
        string name = null;
        Version showFromFWVersionValue;
        Version hideFromFWVersionValue;

        #endregion Data members

        #region Properties

        public abstract RestrictionLevel ReadRestrictionLevel { get; }
        public abstract RestrictionLevel WriteRestrictionLevel { get; }
        public ushort[] Addresses
        {
            get
            {
                // The address count comes from GetRawValue, so each call reads the registers;
                // addresses run consecutively from Address, e.g. Address 0x100 with three raw
                // words gives 0x100, 0x101, 0x102, and a sum past 0xFFFF wraps to 0.
                ushort numRawParam = (ushort)GetRawValue().Length;
                ushort[] addrs = new ushort[numRawParam];
                for (ushort i = 0; i < numRawParam; i++)
                    addrs[i] = (ushort)(Address + i);
                return addrs;
            }
        }
        public abstract ushort Address { get; }
        public virtual string AddressString
        {
            get { return addressString; }
        }
        public virtual string Description
        {
            get { return description; }
            set { description = value; }
        }
        public virtual string Formula { get; set; }
        public virtual bool Editing
        {
            get { return editing; }
            set { editing = value; }
        }
        public bool IsNumeric
        {
            // An exact type check: only an instance of Mode itself counts as non-numeric, not a
            // subclass of it.
            get { return !(GetType() == typeof(Mode)); }
        }
        public ParameterProperty[] Members
        {
            get
            {
                // ParameterProperties starts out null, so this throws NullReferenceException until
                // it has been set; the copy is a new array each time.
                ParameterProperty[] pval = new ParameterProperty[ParameterProperties.Count];
                for (int i = 0; i < pval.Length; i++)
                    pval[i] = ParameterProperties[i];
                return pval;
            }
        }
        public List<ParameterProperty> ParameterProperties
        {
            get { return parameterValues; }
            private set { parameterValues = value; }
        }
        public SpecialRegisterType ParameterType
        {
            get { return parameterType; }
            set { parameterType = value; }
        }
        public virtual string Name
        {
            get { return name; }
            set { name = value; }
        }
        public virtual string NameKey
        {
            // Shares the name field with Name, so setting either changes both.
            get { return name; }
            set { name = value; }
        }
        /// <summary>
        /// Types that compute Value from several registers throw InvalidOperationException from its
        /// setter, while CompressorVariable writes it to its Source register.
        /// </summary>
        public abstract object Value { get; set; }
        public string ValueText
        {
            get
            {
                // Numeric values that parse as an int are shown as four hex digits; others, such as
                // versions and fractional values, as their text. A null Value throws here.
                int number;
                // For example 26 shows as 001A; X4 is a minimum width, so -1 shows as FFFFFFFF.
                return GetType() == typeof(SerialNumber)    // serial numbers are formatted strings
                    ? this.ToString()
                    : IsNumeric && int.TryParse(Value.ToString(), out number)
                        ? number.ToString("X4")
                        : Value.ToString();
            }
        }
        public Version ShowFromFWVersion
        {
            get
            {
                // An unset or null lower bound reads as 0.0.0, which no Version is below;
                // assigning null restores this default on the next read.
                if (showFromFWVersionValue == null)
                    showFromFWVersionValue = new Version("0.0.0");
                return showFromFWVersionValue;
            }
            set
            {
                showFromFWVersionValue = value;
                // Listeners get the ShowVariable name too, not only this property's name.
                RaisePropertyChanged(PROPERTY_SHOWFROMVERSION);
                RaisePropertyChanged(PROPERTY_SHOWVARIABLE);
            }
        }
        public Version HideFromFWVersion
        {
            get
            {
                // An unset or null upper bound reads as 255.255.65535.
                if (hideFromFWVersionValue == null)
                    hideFromFWVersionValue = new Version("255.255.65535");
                return hideFromFWVersionValue;
            }
            set
            {
                hideFromFWVersionValue = value;
                RaisePropertyChanged(PROPERTY_HIDEFROMVERSION);
                RaisePropertyChanged(PROPERTY_SHOWVARIABLE);
            }
        }
        #endregion Properties

        #region Utility

        /// <summary>
        /// Refused unless the type writes its registers, as a calculated variable's Value is.
        /// </summary>
        public virtual void Parse(string input)
        {
            throw new InvalidOperationException(ERROR_WRITING_CALCULATED_PROP);
        }
        public abstract UInt16[] GetRawValue();
        /// <summary>
        /// Refused unless the type writes its registers, as a calculated variable's Value is.
        /// </summary>
        public virtual void SetRawValue(params UInt16[] values)
        {
            throw new InvalidOperationException(ERROR_WRITING_CALCULATED_PROP);
        }
        /// <summary>
        /// Moves the value by scale steps and says whether it moved; a calculated value never
        /// moves.
        /// </summary>
        public virtual bool Step(int scale)
        {
            return false;
        }
        /// <summary>
        /// Convert.ToString turns a null Value into an empty string.
        /// </summary>
        public override string ToString()
        {
            return Convert.ToString(Value);
        }

        /// <summary>
        /// The raw words of the registers that are set, in the order given.
        /// </summary>
        protected static UInt16[] GetRawValues(params Register[] registers)
        {
            // Unset registers are skipped, so the array holds one word per set register and
            // Addresses counts only those; a register whose Value is null gives 0.
            return registers.Where(register => register != null).Select(register => Convert.ToUInt16(register.Value)).ToArray();
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            // With no subscribers the event is null and nothing is raised.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion Utility

    }
}
