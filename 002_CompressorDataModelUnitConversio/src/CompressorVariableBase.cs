using System;
using System.Collections.Generic;
using System.ComponentModel;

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

        #endregion Constants

        #region Data members

        string addressString;
        string description;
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
                // One address per raw word, counting up from Address; e.g. Address 0x100 with
                // three words gives 0x100, 0x101 and 0x102.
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
            // Compares exact types, so a subclass of Mode still counts as numeric.
            get { return !(GetType() == typeof(Mode)); }
        }
        public ParameterProperty[] Members
        {
            get
            {
                // Throws NullReferenceException while ParameterProperties is null, which is its
                // initial value.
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
        /// <summary>
        /// NameKey and Name share one field; setting either changes both.
        /// </summary>
        public virtual string NameKey
        {
            get { return name; }
            set { name = value; }
        }
        public abstract object Value { get; set; }
        public string ValueText
        {
            get
            {
                // Numeric values must parse as an int before being shown as four hex digits; a
                // fractional or null Value throws here.
                return GetType() == typeof(SerialNumber)    // serial numbers are formatted strings
                    ? this.ToString()
                    : IsNumeric 
                        ? int.Parse(Value.ToString()).ToString("X4")
                        : Value.ToString();
            }
        }
        public Version ShowFromFWVersion
        {
            get
            {
                // An unset lower bound defaults to 0.0.0, so the variable is shown from every
                // firmware version.
                if (showFromFWVersionValue == null)
                    showFromFWVersionValue = new Version("0.0.0");
                return showFromFWVersionValue;
            }
            set
            {
                showFromFWVersionValue = value;
                RaisePropertyChanged(PROPERTY_SHOWFROMVERSION);
                // Both notices are raised because a change to either bound can change whether the
                // variable is shown.
                RaisePropertyChanged(PROPERTY_SHOWVARIABLE);
            }
        }
        public Version HideFromFWVersion
        {
            get
            {
                // An unset upper bound defaults to the largest version, so by default the variable
                // is never hidden.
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

        public abstract void Parse(string input);
        public abstract UInt16[] GetRawValue();
        public abstract void SetRawValue(params UInt16[] values);
        public abstract bool Step(int scale);
        public abstract override string ToString();

        #endregion Utility

    }
}
