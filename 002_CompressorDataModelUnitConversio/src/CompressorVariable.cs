using System;
using System.Collections.Generic;

namespace CompressorData.Model.UnitConversion.Types
{
    /// <summary>
    /// Variable backed by one Source register, with its value converted to DestinationType.
    /// </summary>
    public abstract class CompressorVariable<DestinationType> : CompressorVariableBase, IFormattableCompressorVariable
    {
        #region Data members

        float scalar = 1;
        int useWith;
        bool useWithFlag;
        KeyValuePair<Converter, UnitConversionSystemBase.ValueDelegate> hookedScaleConverter;
        Register sourceRegister;
        Register variableScale;

        #endregion Data members

        #region CompressorVariableBase

        public override ushort Address
        {
            // Throws NullReferenceException when Source is null, even though the access levels
            // allow for a null Source.
            get { return Source.IntegralValue; }
        }

        public override RestrictionLevel ReadRestrictionLevel
        {
            get
            {
                return Source != null
                    ? Source.ReadRestrictionLevel
                    : RestrictionLevel.NoRestriction;
            }
        }

        public override RestrictionLevel WriteRestrictionLevel
        {
            get
            {
                return Source != null
                    ? Source.WriteRestrictionLevel
                    : RestrictionLevel.NoRestriction;
            }
        }

        public override object Value
        {
            get
            {
                // With no Source the value is the type's default, e.g. 0 for a number.
                return Source != null
                    ? Convert.ChangeType(Source.Value, typeof(DestinationType))
                    : default(DestinationType);
            }
            set
            {
                // don't write anything if the variable is being edited
                if (Editing) return;
                if (Source != null)
                {
                    Source.Value = value;
                    RaisePropertyChanged(PROPERTY_VALUE);
                }
                else throw new ReadOnlyRegisterException();
            }
        }

        #endregion CompressorVariableBase

        #region Properties

        [GeneratedProperty(GeneratedProperty.VariablePropertyType.Scale)]
        public virtual float Scale
        {
            get { return scalar; }
            set { scalar = value; }
        }
        [GeneratedProperty(GeneratedProperty.VariablePropertyType.Register)]
        public Register VariableScale
        {
            get { return variableScale; }
            set { variableScale = value; }
        }
        public virtual int UseWith
        {
            get { return useWith; }
            set
            {
                // Values outside 1 to 255 are stored as 0, which also clears useWithFlag; e.g. 300
                // becomes 0.
                useWith = (value <= 0 || value > 255) ? 0 : (byte)value;
                useWithFlag = useWith != 0;
            }
        }
        [GeneratedProperty(GeneratedProperty.VariablePropertyType.Register)]
        public Register Source
        {
            get { return sourceRegister; }
            set { sourceRegister = value; }
        }

        #endregion Properties
    }
}
