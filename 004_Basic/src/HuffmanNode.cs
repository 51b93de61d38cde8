/// <summary>
/// Node of a binary decoding tree, where a 1 bit leads Right and a 0 bit leads Left, and each leaf
/// holds its Symbol.
/// </summary>
internal sealed class HuffmanNode
{
    internal bool IsLeaf;
    internal ushort Symbol;
    internal HuffmanNode Left;
    internal HuffmanNode Right;
}
