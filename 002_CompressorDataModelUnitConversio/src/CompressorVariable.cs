/*
 * Base for variables backed by a single Source register, whose value is read through
 * Convert.ChangeType into DestinationType and written back to Source. Parse and Step both write
 * through the Value setter, so they share its rules: nothing is written while Editing, and a
 * missing Source raises ReadOnlyRegisterException. Restriction levels are taken from Source, or
 * fall back to NoRestriction when it is unset.
 */
using System;
using System.Collections.Generic;

namespace CompressorData.Model.UnitConversion.Types
{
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
            // Unlike the restriction levels, this reads Source without a null check, so Source
            // must be set first.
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
                // With no Source, reads give the type's default, e.g. 0 for UInt16.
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

        /// <summary>
        /// Writes the value that the text gives.
        /// </summary>
        public override void Parse(string input)
        {
            // Text that does not convert throws FormatException, or OverflowException when out of
            // range, e.g. "70000" for UInt16.
            Value = Convert.ChangeType(input, typeof(DestinationType));
        }

        /// <summary>
        /// The Source register's raw word.
        /// </summary>
        public override UInt16[] GetRawValue()
        {
            return new UInt16[] { Convert.ToUInt16(Source.Value) };
        }

        /// <summary>
        /// Writes the raw word to the Source register.
        /// </summary>
        public override void SetRawValue(params UInt16[] values)
        {
            if (Source == null)
                throw new ReadOnlyRegisterException();
            // Only the first word is used; an empty array throws IndexOutOfRangeException.
            Source.Value = values[0];
            RaisePropertyChanged(PROPERTY_VALUE);
        }

        /// <summary>
        /// Adds scale to the value; a value that would leave its type's range stays as it is.
        /// </summary>
        public override bool Step(int scale)
        {
            object before = Value;
            try
            {
                // Summed as a double so a step below zero can be caught: a UInt16 at 0 stepped by
                // -1 gives -1, ChangeType throws OverflowException and false is returned; 5
                // stepped by 1 becomes 6 and returns true.
                Value = Convert.ChangeType(Convert.ToDouble(before) + scale, typeof(DestinationType));
            }
            catch (OverflowException)
            {
                return false;
            }
            // Also false when Editing, since the setter then leaves Value unchanged.
            return !before.Equals(Value);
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
                // Values outside 1 to 255 become 0, e.g. 300 gives 0, and useWithFlag follows
                // whether the result is nonzero.
                useWith = (value <= 0 || value > 255) ? 0 : value;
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
