/// <summary>
/// Stand-in for the protector's runtime, which hides numbers in the compiled program. It returns
/// its argument unchanged and decodes nothing.
/// </summary>
internal static class NumberSource
{
    /// <summary>
    /// Returns the number it is given.
    /// </summary>
    internal static int gw(int value)
    {
        return value;
    }
}
