/// <summary>
/// Bit length and code assigned to one symbol of an alphabet.
/// </summary>
internal struct HuffmanCode
{
    public int Symbol;
    public int Length;
}
