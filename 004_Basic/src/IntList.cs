using System;

/// <summary>
/// Growable int list that doubles its array when full.
/// </summary>
[System.Reflection.DefaultMember("Item")]
internal sealed class IntList
{
    private int[] dv;
    private int dw;

    public int GetCount()
    {
        return this.dw;
    }

    public int GetItem(int index)
    {
        return this.dv[index];
    }

    public IntList()
    {
        this.dv = new int[16];
    }

    /// <summary>
    /// Returns the index at which the value was stored.
    /// </summary>
    public int Add(int value)
    {
        if (this.dw == this.dv.Length)
        {
            int[] by = new int[this.dw * 2];
            System.Array.Copy(this.dv, 0, by, 0, this.dw);
            this.dv = by;
        }
        this.dv[this.dw] = value;
        return this.dw++;
    }

    /// <summary>
    /// Returns a copy trimmed to the count, so later Adds leave it unchanged.
    /// </summary>
    public int[] ToArray()
    {
        int[] result = new int[this.dw];
        System.Array.Copy(this.dv, 0, result, 0, this.dw);
        return result;
    }
}
