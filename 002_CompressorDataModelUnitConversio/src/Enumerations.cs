namespace CompressorData.Model
{
    /// <summary>
    /// Who may read or write a register.
    /// </summary>
    public enum RestrictionLevel
    {
        NoRestriction,
        ReadFactory,
        WriteFactory
    }

    /// <summary>
    /// Registers that have a meaning of their own.
    /// </summary>
    public enum SpecialRegisterType
    {
        None
    }
}
