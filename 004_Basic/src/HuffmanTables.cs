/// <summary>
/// Tables and canonical Huffman codes of the block format that the Inflater reads.
/// </summary>
internal static class HuffmanTables
{
    /// <summary>
    /// Base distance of each of the 30 distance symbols.
    /// </summary>
    internal static readonly int[] DistanceBase = { 1, 2, 3, 4, 5, 7, 9, 13, 17, 25, 33, 49, 65, 97, 129, 193, 257, 385, 513, 769, 1025, 1537, 2049, 3073, 4097, 6145, 8193, 12289, 16385, 24577 };

    /// <summary>
    /// Extra bits read after each distance symbol.
    /// </summary>
    internal static readonly int[] DistanceExtraBits = { 0, 0, 0, 0, 1, 1, 2, 2, 3, 3, 4, 4, 5, 5, 6, 6, 7, 7, 8, 8, 9, 9, 10, 10, 11, 11, 12, 12, 13, 13 };

    /// <summary>
    /// Order in which the lengths of the code-length code arrive.
    /// </summary>
    internal static readonly int[] CodeLengthOrder = { 16, 17, 18, 0, 8, 7, 9, 6, 10, 5, 11, 4, 12, 3, 13, 2, 14, 1, 15 };

    /// <summary>
    /// Base length and extra bits of the length symbols 257 to 285.
    /// </summary>
    private static readonly int[] lengthBase = { 3, 4, 5, 6, 7, 8, 9, 10, 11, 13, 15, 17, 19, 23, 27, 31, 35, 43, 51, 59, 67, 83, 99, 115, 131, 163, 195, 227, 258 };
    private static readonly int[] lengthExtra = { 0, 0, 0, 0, 0, 0, 0, 0, 1, 1, 1, 1, 2, 2, 2, 2, 3, 3, 3, 3, 4, 4, 4, 4, 5, 5, 5, 5, 0 };

    /// <summary>
    /// The fixed trees: literal/length symbols 0-143 take 8 bits, 144-255 9, 256-279 7 and
    /// 280-287 8; each of the 30 distance symbols takes 5 bits.
    /// </summary>
    internal static readonly HuffmanTrees FixedTrees = BuildFixedTrees();

    private static HuffmanTrees BuildFixedTrees()
    {
        int[] literalLengths = new int[288];
        for (int i = 0; i < literalLengths.Length; i++)
            literalLengths[i] = i < 144 ? 8 : i < 256 ? 9 : i < 280 ? 7 : 8;
        int[] distanceLengths = new int[30];
        for (int i = 0; i < distanceLengths.Length; i++)
            distanceLengths[i] = 5;
        return BuildTrees(GetCodes(literalLengths), GetCodes(distanceLengths));
    }

    /// <summary>
    /// Base length and count of extra bits of a length symbol.
    /// </summary>
    internal static void GetLength(int symbol, out int baseLength, out int extraBits)
    {
        baseLength = lengthBase[symbol - 257];
        extraBits = lengthExtra[symbol - 257];
    }

    /// <summary>
    /// The canonical codes of symbols with the bit lengths given.
    /// </summary>
    internal static HuffmanCode[] GetCodes(int[] lengths)
    {
        HuffmanCode[] codes = new HuffmanCode[lengths.Length];
        for (int i = 0; i < lengths.Length; i++)
            codes[i].Length = lengths[i];
        AssignCodes(codes);
        return codes;
    }

    /// <summary>
    /// Gives each symbol with a length its canonical code: shorter codes come first, and codes of
    /// one length follow the symbol order.
    /// </summary>
    internal static void AssignCodes(HuffmanCode[] codes)
    {
        int[] count = new int[16];
        foreach (HuffmanCode code in codes)
            count[code.Length]++;
        count[0] = 0;
        int[] next = new int[16];
        for (int bits = 1; bits < next.Length; bits++)
            next[bits] = (next[bits - 1] + count[bits - 1]) << 1;
        for (int i = 0; i < codes.Length; i++)
        {
            if (codes[i].Length > 0)
                codes[i].Code = next[codes[i].Length]++;
        }
    }

    /// <summary>
    /// The decoding tree of the codes, walked from each code's highest bit: 0 goes left, 1 right.
    /// </summary>
    internal static HuffmanNode BuildTree(HuffmanCode[] codes)
    {
        HuffmanNode root = new HuffmanNode();
        for (int symbol = 0; symbol < codes.Length; symbol++)
        {
            if (codes[symbol].Length == 0)
                continue;
            HuffmanNode node = root;
            for (int bit = codes[symbol].Length - 1; bit >= 0; bit--)
            {
                if (((codes[symbol].Code >> bit) & 1) != 0)
                    node = node.Right ?? (node.Right = new HuffmanNode());
                else
                    node = node.Left ?? (node.Left = new HuffmanNode());
            }
            node.IsLeaf = true;
            node.Symbol = (ushort)symbol;
        }
        return root;
    }

    /// <summary>
    /// The trees of a block's literal/length and distance codes.
    /// </summary>
    internal static HuffmanTrees BuildTrees(HuffmanCode[] literalCodes, HuffmanCode[] distanceCodes)
    {
        return new HuffmanTrees { LiteralTree = BuildTree(literalCodes), DistanceTree = BuildTree(distanceCodes) };
    }
}
