namespace CompressorData.Model
{
    /// <summary>
    /// A holding register: its address, its current value as it was given, and the levels needed
    /// to read and write it.
    /// </summary>
    public class Register
    {
        #region Properties

        public ushort IntegralValue { get; set; }
        public object Value { get; set; }
        public RestrictionLevel ReadRestrictionLevel { get; set; }
        public RestrictionLevel WriteRestrictionLevel { get; set; }

        #endregion Properties
    }
}
