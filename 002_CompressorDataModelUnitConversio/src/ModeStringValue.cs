namespace CompressorData.Model.UnitConversion.Types
{
    /// <summary>
    /// A mode's name (Value) and its number.
    /// </summary>
    public class ModeStringValue
    {
        public ModeStringValue(string value, ushort number)
        {
            Value = value;
            Number = number;
        }

        public string Value { get; private set; }
        public ushort Number { get; private set; }
    }
}
