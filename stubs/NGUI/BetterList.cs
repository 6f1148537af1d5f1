// Replaces NGUI: BetterList, a list over a plain array that callers may index through buffer.
using System.Collections.Generic;

/// <summary>
/// This is only part of NGUI's BetterList: Insert, Contains, Remove, Pop and ToArray are absent, so
/// code that calls them will not build against this stub.
/// </summary>
public class BetterList<T>
{
    public delegate int CompareFunc(T left, T right);

    public T[] buffer;
    public int size = 0;

    public T this[int i]
    {
        get { return buffer[i]; }
        set { buffer[i] = value; }
    }

    public IEnumerator<T> GetEnumerator()
    {
        for (int i = 0; i < size; ++i)
        {
            yield return buffer[i];
        }
    }

    public void Add(T item)
    {
        if (buffer == null || size == buffer.Length)
        {
            T[] grown = new T[buffer == null ? 32 : buffer.Length * 2];
            if (buffer != null && size > 0)
            {
                System.Array.Copy(buffer, grown, size);
            }
            buffer = grown;
        }
        buffer[size++] = item;
    }

    public void RemoveAt(int index)
    {
        if (buffer == null || index < 0 || index >= size)
        {
            return;
        }
        --size;
        System.Array.Copy(buffer, index + 1, buffer, index, size - index);
        buffer[size] = default(T);
    }

    public void Clear()
    {
        size = 0;
    }

    public void Release()
    {
        size = 0;
        buffer = null;
    }

    // A stable sort: equal items keep their order.
    public void Sort(CompareFunc comparer)
    {
        for (int i = 1; i < size; ++i)
        {
            T item = buffer[i];
            int j = i - 1;
            while (j >= 0 && comparer(buffer[j], item) > 0)
            {
                buffer[j + 1] = buffer[j];
                --j;
            }
            buffer[j + 1] = item;
        }
    }
}
