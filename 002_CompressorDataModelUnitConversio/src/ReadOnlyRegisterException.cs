using System;

namespace CompressorData.Model.UnitConversion.Types
{
    /// <summary>
    /// Thrown when a variable without a register to write is written.
    /// </summary>
    public class ReadOnlyRegisterException : Exception
    {
        public ReadOnlyRegisterException()
            : base("The variable has no register to write.")
        {
        }
    }
}
