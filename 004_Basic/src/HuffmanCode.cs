/// <summary>
/// Holds a Huffman code value together with the number of bits it uses.
/// </summary>
internal struct HuffmanCode
{
    public int Code;
    public int Length;
}
