/*
 * Single-register UInt16 variable whose value selects one of the named modes listed in Modes as
 * name:number pairs separated by ';'. The list is rebuilt from Modes on every access, and ToString
 * gives the matching name or the plain number.
 */
using System;
using System.Collections.Generic;

namespace CompressorData.Model.UnitConversion.Types
{
    public class EnumMode : CompressorVariable<UInt16>
    {
        #region Data members

        string modesString = null;

        #endregion Data members

        #region Properties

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
                // Each use of ModeStringValues reparses Modes, and this loop uses it in both its
                // condition and its body.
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
                // A null Modes, or an entry with no ':' such as one after a trailing ';', throws.
                foreach (string unimodeValue in modesString.Split(';'))
                {
                    string[] strs = unimodeValue.Split(':');
                    modeStringValues.Add(new ModeStringValue(strs[0],
                        (ushort)Utility.Algorithm.GetIntegerFromString(strs[1])));
                }
                return modeStringValues;
            }
        }

        /// <summary>
        /// The name of the current mode.
        /// </summary>
        public override string ToString()
        {
            ModeStringValue mode = ModeStringValues.Find(modeValue => modeValue.Number == Convert.ToUInt16(Value));
            // Falls back to the number's text when no entry matches.
            return mode != null ? mode.Value : base.ToString();
        }

        #endregion Properties
    }
}
