/*
 * Single-register UInt16 variable that exposes only the bits selected by Mask and names their
 * values through Modes, given as name:hex pairs separated by ';'. Writes either keep the
 * register's bits outside Mask or replace the whole word, as RetainUnmaskedValues chooses;
 * BitwiseMode builds on this class.
 */
using System;
using System.Collections.Generic;

namespace CompressorData.Model.UnitConversion.Types
{
    public class IndexedMode : CompressorVariable<UInt16>
    {
        #region Data members

        /// <summary>
        /// With the default mask of 0, Value reads 0 until Mask is set.
        /// </summary>
        ushort maskValue = 0;
        string modesString = null;
        bool retainUnmaskedValues = false;

        #endregion Data members

        #region Properties

        public override string AddressString
        {
            get { return Utility.Algorithm.IntToHexStr(Address); }
        }

        [GeneratedProperty(GeneratedProperty.VariablePropertyType.Mask)]
        public UInt16 Mask
        {
            get { return maskValue; }
            set { maskValue = value; }
        }

        [GeneratedProperty(GeneratedProperty.VariablePropertyType.Parameter)]
        public string Modes
        {
            get { return modesString; }
            set { modesString = value; }
        }

        public string[] ModeStrings
        {
            get
            {
                string[] stringVals = new string[ModeStringValues.Count];
                for (int i = 0; i < ModeStringValues.Count; i++)
                    stringVals[i] = ModeStringValues[i].Value;
                return stringVals;
            }
        }

        public virtual List<ModeStringValue> ModeStringValues
        {
            get 
            {
                List<ModeStringValue> modeStringValues = new List<ModeStringValue>();
                foreach (string unimodeValue in modesString.Split(';'))
                {
                    string[] strs = unimodeValue.Split(':');
                    // Numbers are base 16, so "Auto:1A" gives 26.
                    modeStringValues.Add(new ModeStringValue(strs[0], Convert.ToUInt16(strs[1], 16)));
                }
                return modeStringValues;
            }
        }

        [GeneratedProperty(GeneratedProperty.VariablePropertyType.Parameter)]
        public bool RetainUnmaskedValues
        {
            get { return retainUnmaskedValues; }
            set { retainUnmaskedValues = value; }
        }

        public override object Value
        {
            // UInt16 & UInt16 yields an int, so the masked word comes back boxed as an int.
            get { return (UInt16)base.Value & Mask; }
            set 
            {
                // only set masked bits
                if (!RetainUnmaskedValues)
                {
                    // The unmasked register word, since base here is CompressorVariable<UInt16>.
                    UInt16 rawValue = (UInt16)base.Value;
                    UInt16 maskedValue = Convert.ToUInt16(value);
                    // For raw 0x1234, mask 0x000F and value 0x0005: raw bits outside the mask are
                    // 0x1230, and ORed with the value they give 0x1235.
                    maskedValue |= (UInt16)(rawValue ^ (rawValue & Mask));
                    base.Value = maskedValue;
                }
                else
                    base.Value = value;
                // update any dependencies
                RaisePropertyChanged(PROPERTY_VALUE);
            }
        }

        /// <summary>
        /// The name of the current mode.
        /// </summary>
        public override string ToString()
        {
            // Compared against the masked value, so mode numbers must be given as masked values,
            // e.g. 0x10 for the upper nibble of mask 0x00F0.
            ModeStringValue mode = ModeStringValues.Find(modeValue => modeValue.Number == Convert.ToUInt16(Value));
            return mode != null ? mode.Value : base.ToString();
        }

        #endregion Properties
    }
}
