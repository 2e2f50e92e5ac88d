/*
 * Compares ResearchNodes values with == and hashes each one to its underlying integer value.
 */
using System.Collections.Generic;

public struct ResearchNodeComparer : IEqualityComparer<ResearchNodes>
{
    public bool Equals(ResearchNodes x, ResearchNodes y)
    {
        return x == y;
    }

    public int GetHashCode(ResearchNodes obj)
    {
        return (int)obj;
    }
}
