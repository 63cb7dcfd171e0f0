// Stands in for NGUI (Tasharen): BetterList<T>, NGUI's growable array (UIGrid.GetChildList returns one).
using System;

/// <summary>A growable array: size items in buffer.</summary>
public class BetterList<T>
{
    /// <summary>The items; only the first size are in use.</summary>
    public T[] buffer;

    /// <summary>The number of items.</summary>
    public int size = 0;

    /// <summary>Compares two items for Sort.</summary>
    public delegate int CompareFunc(T a_left, T a_right);

    /// <summary>The item at a_i.</summary>
    public T this[int a_i]
    {
        get { return buffer[a_i]; }
        set { buffer[a_i] = value; }
    }

    /// <summary>Adds an item at the end.</summary>
    public void Add(T a_item)
    {
        if (buffer == null || size == buffer.Length) Array.Resize(ref buffer, size == 0 ? 32 : size * 2);
        buffer[size++] = a_item;
    }

    /// <summary>Sorts the items, keeping equal ones in their order.</summary>
    public void Sort(CompareFunc a_comparer)
    {
        for (int l_i = 1; l_i < size; ++l_i)
        {
            T l_item = buffer[l_i];
            int l_j = l_i - 1;
            for (; l_j >= 0 && a_comparer(buffer[l_j], l_item) > 0; --l_j) buffer[l_j + 1] = buffer[l_j];
            buffer[l_j + 1] = l_item;
        }
    }
}
