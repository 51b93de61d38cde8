using System;
using System.Globalization;

namespace Utility
{
    /// <summary>
    /// Reads and writes numbers as text.
    /// </summary>
    public static class Algorithm
    {
        /// <summary>
        /// Reads a decimal integer, or a hexadecimal one that starts with 0x.
        /// </summary>
        public static int GetIntegerFromString(string text)
        {
            text = text.Trim();
            return text.StartsWith("0x", StringComparison.OrdinalIgnoreCase)
                ? Convert.ToInt32(text.Substring(2), 16)
                : int.Parse(text, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Writes an address as hexadecimal text, e.g. 256 as 0x0100.
        /// </summary>
        public static string IntToHexStr(int value)
        {
            return "0x" + value.ToString("X4");
        }
    }
}
