/*
 * Decompresses a bit stream made of blocks, each either stored raw or coded with Huffman trees
 * that are fixed or read from the block header, and turns back-references into copied bytes.
 * CopyStream pulls decoded data through an InflaterState. Its Read method reads a block header
 * whenever no block is active, then asks ReadBlock for bytes until the buffer is full or the last
 * block is done. BitReader supplies bits least significant first and counts consumed bits in
 * position. SlidingWindow keeps the most recent output so that back-references can be resolved
 * across Read calls and across blocks. A match cut short by a full buffer is kept in copyLength
 * and copyDistance and finished on the next call.
 */
using System;
using System.IO;

internal sealed class Inflater
{
    /// <summary>
    /// Decodes all of input into output in chunks of up to 81920 bytes, stopping when Read returns
    /// 0, which it does once the final block has been fully delivered.
    /// </summary>
    public static void CopyStream(Stream input, Stream output)
    {
        byte[] buffer = new byte[81920];
        int read;
        InflaterState state = new InflaterState(input);
        while ((read = state.Read(buffer, 0, buffer.Length)) > 0)
        {
            output.Write(buffer, 0, read);
        }
    }

    /// <summary>
    /// Keeps all decoding state between Read calls, so output of one stream can be pulled in pieces
    /// of any size.
    /// </summary>
    public sealed class InflaterState
    {
        private BitReader reader;
        private HuffmanTrees trees;
        /// <summary>
        /// Set from the first header bit; once it is true, the next header request ends decoding
        /// instead of reading more.
        /// </summary>
        private bool lastBlock;
        /// <summary>
        /// Number of bytes still to be copied from the current stored block.
        /// </summary>
        private int storedRemaining;
        private long blockStart;
        private long blockEnd;
        private bool finished;
        /// <summary>
        /// Bytes of the current back-reference not yet written; copyDistance gives how far back in
        /// the window they start.
        /// </summary>
        private int copyLength;
        /// <summary>
        /// True once end-of-block symbol 256 has been decoded, and true from the start for stored
        /// blocks, so that only storedRemaining decides when a stored block ends.
        /// </summary>
        private bool blockEnded;
        /// <summary>
        /// Holds the last 32769 output bytes; back-reference distances larger than this are
        /// rejected.
        /// </summary>
        private SlidingWindow window = new SlidingWindow(32769);
        /// <summary>
        /// A value of -1 means no block is active, so Read must read a header before decoding more.
        /// </summary>
        private int blockType = -1;
        private int copyDistance = -1;

        public InflaterState(Stream input)
        {
            this.reader = new BitReader(input);
        }

        /// <summary>
        /// Writes up to count decoded bytes into buffer at offset and returns how many were
        /// written. It returns fewer than count only when the last block is exhausted, and 0 once
        /// the stream is finished or when count is 0.
        /// </summary>
        public int Read(byte[] buffer, int offset, int count)
        {
            if (count == 0 || finished)
                return 0;
            int total = 0;
            while (total < count)
            {
                while (blockType < 0 && !finished)
                {
                    // ReadBlockHeader returns false only when the previous block was the last one,
                    // which marks the stream finished; an unknown block type throws instead.
                    finished = !ReadBlockHeader();
                }
                if (finished)
                    break;
                int read = ReadBlock(buffer, offset + total, count - total);
                // A block that yields no bytes is exhausted, so blockType goes back to -1 and the
                // next pass reads the following header.
                if (read <= 0)
                {
                    blockType = -1;
                }
                else
                {
                    total += read;
                }
            }
            return total;
        }

        /// <summary>
        /// Reads one last-block bit, a 4-bit type, and then the data specific to that type. It sets
        /// storedRemaining, trees and blockEnded so that ReadBlock knows how to decode the block.
        /// </summary>
        private bool ReadBlockHeader()
        {
            if (lastBlock)
                return false;
            blockStart = reader.position;
            lastBlock = reader.ReadBits(1) > 0;
            blockType = reader.ReadBits(4);
            // For a stored block, the data starts on a byte boundary, and its 16-bit length is
            // kept in the stream XORed with a constant.
            if (blockType == 9)
            {
                reader.AlignToByte();
                int length = reader.ReadBits(16) ^ 33113;
                storedRemaining = length;
                trees = null;
                // Setting blockEnded here keeps ReadBlock out of its Huffman branch for a stored
                // block.
                blockEnded = true;
            }
            else if (blockType == 4)
            {
                storedRemaining = 0;
                // The block uses the shared fixed trees, so no tree data is read from the stream.
                trees = HuffmanTables.FixedTrees;
                blockEnded = false;
            }
            else if (blockType == 14)
            {
                HuffmanCode[] literalCodes, distanceCodes;
                // The code lengths follow the type bits directly in the stream and are turned into
                // trees for this block only.
                ReadTrees(reader, out literalCodes, out distanceCodes);
                storedRemaining = 0;
                trees = HuffmanTables.BuildTrees(literalCodes, distanceCodes);
                blockEnded = false;
            }
            else
            {
                throw new InvalidDataException("Unknown block type.");
            }
            blockEnd = reader.position;
            return true;
        }

        /// <summary>
        /// Writes up to count bytes of the current block into buffer and returns how many it wrote;
        /// a return of 0 tells Read that the block is over.
        /// </summary>
        private int ReadBlock(byte[] buffer, int offset, int count)
        {
            int start = offset;
            if (blockType == 9)
            {
                if (storedRemaining > 0)
                {
                    int n = Math.Min(count, storedRemaining);
                    reader.ReadBytes(buffer, offset, n);
                    // Stored bytes also go into the window, because later compressed blocks may
                    // refer back to them.
                    window.Write(buffer, offset, n);
                    storedRemaining -= n;
                    count -= n;
                    offset += n;
                }
            }
            else if (!blockEnded)
            {
                if (copyLength > 0)
                    CopyMatch(buffer, ref offset, ref count);
                while (count > 0)
                {
                    int symbol = DecodeSymbol(reader, trees.LiteralTree);
                    // Symbol 256 ends the block. Bytes already written are returned now, and the
                    // next call sees blockEnded and returns 0.
                    blockEnded = symbol == 256;
                    if (blockEnded)
                        break;
                    if (symbol < 256)
                    {
                        buffer[offset++] = (byte)symbol;
                        window.WriteByte((byte)symbol);
                        count--;
                        continue;
                    }
                    if (symbol > 285)
                        throw new InvalidDataException("Invalid literal/length symbol.");
                    if (symbol <= 285)
                    {
                        // Symbols 257 to 285 start a back-reference: a length with its extra bits,
                        // followed by a distance taken from the distance tree.
                        int length = ReadLength(reader, symbol);
                        int distance = ReadDistance(reader, trees.DistanceTree);
                        // The distance must point inside the window; a distance of 0 or more than
                        // 32769 is rejected.
                        if (distance < 1 || distance > window.size)
                            throw new InvalidDataException("Invalid back-reference distance.");
                        copyDistance = distance;
                        copyLength = length;
                        // CopyMatch writes as much as fits in the buffer; the rest stays in
                        // copyLength for the next call.
                        CopyMatch(buffer, ref offset, ref count);
                    }
                }
            }
            blockEnd = reader.position;
            return offset - start;
        }

        /// <summary>
        /// Copies min(copyLength, count) bytes from copyDistance back into both buffer and window,
        /// advancing offset and reducing count and copyLength. When the distance is shorter than
        /// the length, the source overlaps the output, so the last copyDistance bytes are fetched
        /// once and repeated. For example, distance 2 over "ab" with 5 bytes to write fetches "ab"
        /// and writes "ab", "ab", "a". Every chunk also enters the window, so a match resumed later
        /// still finds its source copyDistance back.
        /// </summary>
        private void CopyMatch(byte[] buffer, ref int offset, ref int count)
        {
            int n = Math.Min(copyLength, count);
            byte[] chunk = window.ReadBack(copyDistance, Math.Min(n, copyDistance));
            count = count - n;
            copyLength -= n;
            while (n > chunk.Length)
            {
                Array.Copy(chunk, 0, buffer, offset, chunk.Length);
                offset = offset + chunk.Length;
                n -= chunk.Length;
                window.Write(chunk, 0, chunk.Length);
            }
            Array.Copy(chunk, 0, buffer, offset, n);
            offset = offset + n;
            window.Write(chunk, 0, n);
        }

        /// <summary>
        /// Decodes and discards up to count bytes in pieces of at most 1024. Returns false if the
        /// stream ended first and true otherwise, including when count is 0 or less.
        /// </summary>
        public bool Skip(int count)
        {
            byte[] buffer = new byte[1024];
            int read;
            while (count > 0 && (read = Read(buffer, 0, Math.Min(1024, count))) > 0)
            {
                count -= read;
            }
            return count <= 0;
        }

        /// <summary>
        /// Decodes and discards everything that is left, up to the end of the last block.
        /// </summary>
        public void Drain()
        {
            byte[] buffer = new byte[1024];
            while (Read(buffer, 0, 1024) > 0)
            {
            }
        }

        /// <summary>
        /// Walks the tree from the root one bit at a time until it reaches a leaf. A missing child,
        /// or a null tree, means the bits match no code, and the method throws.
        /// </summary>
        private static int DecodeSymbol(BitReader input, HuffmanNode node)
        {
            while (node != null && !node.IsLeaf)
            {
                node = input.ReadBits(1) > 0 ? node.Right : node.Left;
            }
            if (node == null)
                throw new InvalidDataException("Invalid Huffman code.");
            return node.Symbol;
        }

        private static int ReadLength(BitReader input, int symbol)
        {
            int baseLength, extraBits;
            // GetLength gives the base length and the number of extra bits for the symbol; the
            // extra bits are read least significant first and added to the base.
            HuffmanTables.GetLength(symbol, out baseLength, out extraBits);
            if (extraBits > 0)
                return baseLength + input.ReadBits(extraBits);
            return baseLength;
        }

        private static int ReadDistance(BitReader input, HuffmanNode tree)
        {
            int symbol = DecodeSymbol(input, tree);
            // A symbol past the end of either table has no defined distance, so it is rejected
            // before either table is indexed.
            if (symbol >= HuffmanTables.DistanceBase.Length || symbol >= HuffmanTables.DistanceExtraBits.Length)
                throw new InvalidDataException("Invalid distance symbol.");
            int baseDistance = HuffmanTables.DistanceBase[symbol];
            int extraBits = HuffmanTables.DistanceExtraBits[symbol];
            if (extraBits <= 0)
                return baseDistance;
            int extra = input.ReadBits(extraBits);
            return baseDistance + extra;
        }

        /// <summary>
        /// Reads the dynamic tree description in three counts. Five bits give 257 to 288
        /// literal/length codes, five bits give 1 to 32 distance codes, and four bits give 4 to 19
        /// code-length codes.
        /// </summary>
        private void ReadTrees(BitReader input, out HuffmanCode[] literalCodes, out HuffmanCode[] distanceCodes)
        {
            int literalCount = input.ReadBits(5) + 257;
            int distanceCount = input.ReadBits(5) + 1;
            int lengthCodeCount = input.ReadBits(4) + 4;
            int[] order = HuffmanTables.CodeLengthOrder;
            int[] codeLengthLengths = new int[19];
            for (int i = 0; i < lengthCodeCount; i++)
            {
                // The 3-bit lengths (0 to 7) arrive in the order given by CodeLengthOrder; entries
                // that are not read stay 0.
                codeLengthLengths[order[i]] = input.ReadBits(3);
            }
            HuffmanNode codeLengthTree = HuffmanTables.BuildTree(HuffmanTables.GetCodes(codeLengthLengths));
            // Literal and distance lengths are read as one sequence, so a repeat run may cross
            // from the literal part into the distance part.
            int[] lengths = ReadCodeLengths(input, codeLengthTree, literalCount + distanceCount);
            literalCodes = new HuffmanCode[literalCount];
            for (int i = 0; i < literalCount; i++)
            {
                literalCodes[i].Length = lengths[i];
            }
            HuffmanTables.AssignCodes(literalCodes);
            distanceCodes = new HuffmanCode[distanceCount];
            for (int i = 0; i < distanceCount; i++)
            {
                distanceCodes[i].Length = lengths[i + literalCount];
            }
            HuffmanTables.AssignCodes(distanceCodes);
        }

        /// <summary>
        /// Decodes count code lengths with the code-length tree. Symbols 0 to 15 are lengths
        /// themselves, 16 repeats the previous length 3 to 6 times, and 17 and 18 give runs of 3 to
        /// 10 and 11 to 138 zeros.
        /// </summary>
        private static int[] ReadCodeLengths(BitReader input, HuffmanNode tree, int count)
        {
            int[] lengths = new int[count];
            for (int i = 0; i < count; i++)
            {
                int symbol = DecodeSymbol(input, tree);
                if (symbol < 16)
                {
                    lengths[i] = symbol;
                }
                else if (symbol == 16)
                {
                    int repeat = input.ReadBits(2) + 3;
                    // A repeat needs a previous length to copy and must fit within count entries.
                    if (i == 0 || i + repeat > count)
                        throw new InvalidDataException("Invalid code length repeat.");
                    for (int j = 0; j < repeat; j++)
                    {
                        lengths[i + j] = lengths[i - 1];
                    }
                    // Skips past the copied entries; for example, at i 5 with repeat 5, entries 5
                    // to 9 copy lengths[4] and i becomes 9 before the loop adds one.
                    i += repeat - 1;
                }
                else if (symbol == 17)
                {
                    int zeros = input.ReadBits(3) + 3;
                    // A zero run only moves i forward, because the new array is already all zeros;
                    // the -1 offsets the loop's own increment.
                    i += zeros - 1;
                }
                else if (symbol == 18)
                {
                    int zeros = input.ReadBits(7) + 11;
                    i += zeros - 1;
                }
            }
            return lengths;
        }
    }

    /// <summary>
    /// Reads bits least significant first from a byte stream. The field bitPos counts the low bits
    /// of buffer already used, and bitCount counts the bits loaded into it.
    /// </summary>
    private sealed class BitReader
    {
        private uint buffer;
        private int bitPos;
        private int bitCount;
        private Stream stream;
        /// <summary>
        /// Counts the bits consumed so far, including bits dropped by AlignToByte and whole bytes
        /// read by ReadBytes.
        /// </summary>
        internal long position;

        internal BitReader(Stream input)
        {
            stream = input;
        }

        /// <summary>
        /// Returns the next count bits, with the first bit in the lowest place. Between calls
        /// bitPos stays below 8 and fewer than 8 unused bits remain, so a read of up to 16 bits
        /// stays within the 32-bit buffer.
        /// </summary>
        internal int ReadBits(int count)
        {
            position += count;
            // Loads whole bytes above the bits already held until at least count unused bits are
            // there. At end of stream ReadByte returns -1, and the checked cast turns that into an
            // OverflowException.
            for (int needed = count - (bitCount - bitPos); needed > 0; needed -= 8)
            {
                buffer |= checked((uint)stream.ReadByte()) << bitCount;
                bitCount += 8;
            }
            // For example, with bitPos 3, bitCount 8 and count 7, one byte is loaded so bitCount
            // becomes 16. Bits 3 to 9 are returned, then the buffer shifts by 10, leaving 6 bits
            // with bitPos 0.
            int result = (int)(buffer >> bitPos) & ((1 << count) - 1);
            bitPos += count;
            if (bitCount == bitPos)
            {
                bitCount = bitPos = 0;
                buffer = 0u;
                return result;
            }
            // Used whole bytes are shifted out so that bitPos stays below 8 and the buffer does
            // not fill up.
            if (bitPos >= 8)
            {
                buffer >>= bitPos;
                bitCount -= bitPos;
                bitPos = 0;
            }
            return result;
        }

        /// <summary>
        /// Drops the unused bits of the partly read byte, so the next read starts on a byte
        /// boundary; fewer than 8 remain after any ReadBits. The dropped bits are still counted in
        /// position.
        /// </summary>
        internal void AlignToByte()
        {
            if (bitCount != bitPos)
                position += bitCount - bitPos;
            bitCount = bitPos = 0;
            buffer = 0u;
        }

        /// <summary>
        /// Reads whole bytes straight from the stream without going through buffer, so it is only
        /// correct right after AlignToByte has emptied it.
        /// </summary>
        internal void ReadBytes(byte[] data, int offset, int count)
        {
            // A stream may return fewer bytes than asked, so reads repeat until count bytes came.
            for (int read; count > 0; offset += read, count -= read)
            {
                read = stream.Read(data, offset, count);
                if (read <= 0)
                    throw new InvalidDataException("Stored block ends early.");
                position += read << 3;
            }
        }
    }

    /// <summary>
    /// Circular buffer of the last size output bytes. The field writePos is where the next byte
    /// goes, so the byte d positions back sits at writePos - d, wrapping past index 0 to the end.
    /// </summary>
    private sealed class SlidingWindow
    {
        private byte[] buffer;
        private int writePos;
        internal int size;
        internal long totalWritten;

        internal SlidingWindow(int windowSize)
        {
            size = windowSize;
            buffer = new byte[windowSize];
        }

        internal void WriteByte(byte value)
        {
            buffer[writePos++] = value;
            if (writePos >= size)
                writePos = 0;
            totalWritten++;
        }

        internal void Write(byte[] data, int offset, int count)
        {
            totalWritten += count;
            // When data is at least as long as the window, only its last size bytes are stored.
            if (count >= size)
            {
                Array.Copy(data, offset + count - size, buffer, 0, size);
                writePos = 0;
                return;
            }
            // A write that passes the end wraps around; for example, size 10, writePos 8 and count
            // 5 put 2 bytes at 8 to 9 and 3 at 0 to 2, leaving writePos 3.
            if (writePos + count > size)
            {
                int first = size - writePos;
                int rest = writePos + count - size;
                Array.Copy(data, offset, buffer, writePos, first);
                Array.Copy(data, offset + first, buffer, 0, rest);
                writePos = rest;
                return;
            }
            Array.Copy(data, offset, buffer, writePos, count);
            writePos += count;
            // Keeps writePos below size when a write ends exactly at the end of the buffer.
            if (writePos == size)
                writePos = 0;
        }

        /// <summary>
        /// Returns length bytes that start distance bytes before writePos; callers keep length at
        /// most distance and distance at most size. For example, with size 10, writePos 3, distance
        /// 5 and length 4, tail is 2, so buffer 8 to 9 and then 0 to 1 are returned.
        /// </summary>
        internal byte[] ReadBack(int distance, int length)
        {
            byte[] result = new byte[length];
            if (writePos >= distance)
            {
                Array.Copy(buffer, writePos - distance, result, 0, length);
                return result;
            }
            int tail = distance - writePos;
            if (tail < length)
            {
                Array.Copy(buffer, size - tail, result, 0, tail);
                Array.Copy(buffer, 0, result, tail, length - tail);
            }
            else
            {
                Array.Copy(buffer, size - tail, result, 0, length);
            }
            return result;
        }
    }
}
