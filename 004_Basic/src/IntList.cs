/*
 * Growable list of ints that starts with room for 16 and doubles its array whenever it is full.
 */
using System;

[System.Reflection.DefaultMember("Item")]
internal sealed class IntList
{
    private int[] items;
    private int count;

    public int GetCount()
    {
        return this.count;
    }

    public int GetItem(int index)
    {
        return this.items[index];
    }

    public IntList()
    {
        this.items = new int[16];
    }

    /// <summary>
    /// Returns the index of the new item; the 17th Add moves 16 items into a 32-slot array and
    /// returns 16.
    /// </summary>
    public int Add(int value)
    {
        if (this.count == this.items.Length)
        {
            int[] larger = new int[this.count * 2];
            System.Array.Copy(this.items, 0, larger, 0, this.count);
            this.items = larger;
        }
        this.items[this.count] = value;
        return this.count++;
    }

    /// <summary>
    /// Returns a separate array holding exactly count items.
    /// </summary>
    public int[] ToArray()
    {
        int[] result = new int[this.count];
        System.Array.Copy(this.items, 0, result, 0, this.count);
        return result;
    }
}
