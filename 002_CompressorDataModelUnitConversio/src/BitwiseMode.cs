/*
 * Specializes IndexedMode so reads and writes of Value go through Mask on top of IndexedMode's own
 * masking, and reads the Modes list with Utility.Algorithm.GetIntegerFromString rather than
 * IndexedMode's base-16 parse. Writes end in IndexedMode's Value setter, which writes the register
 * and raises the change event as well.
 */
using System;
using System.Collections.Generic;

namespace CompressorData.Model.UnitConversion.Types
{
    public class BitwiseMode : IndexedMode
    {
        #region IndexedMode implementation

        public override object Value
        {
            // Convert.ToUInt16 rather than a cast, because IndexedMode.Value hands back the masked
            // word boxed as an int.
            get { return Convert.ToUInt16(base.Value) & Mask; }
            set
            {
                if (!RetainUnmaskedValues)
                {
                    ushort rawValue = Convert.ToUInt16(base.Value);
                    ushort maskedValue = Convert.ToUInt16(value);
                    // Keeps the register's bits outside Mask and ORs them onto the new value, so
                    // only masked bits can change; e.g. raw 0xF0F0, mask 0x00FF, value 0x0012
                    // gives 0xF012.
                    maskedValue |= (ushort)(rawValue ^ (rawValue & Mask));
                    base.Value = maskedValue;
                }
                else
                    base.Value = value;
                RaisePropertyChanged(CompressorVariableBase.PROPERTY_VALUE);
            }
        }

        public override List<ModeStringValue> ModeStringValues
        {
            get
            {
                List<ModeStringValue> modeStringValues = new List<ModeStringValue>();
                // Each ';'-separated entry must be name:number; a null Modes or an entry without
                // ':' throws.
                foreach (string str in Modes.Split(';'))
                {
                    string[] valuePair = str.Split(':');
                    modeStringValues.Add(
                        new ModeStringValue(valuePair[0], (ushort)Utility.Algorithm.GetIntegerFromString(valuePair[1])));
                }
                return modeStringValues;
            }
        }

        #endregion IndexedMode implementation
    }
}
