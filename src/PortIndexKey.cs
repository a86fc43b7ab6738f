/*
 * Key that pairs an index with an owning Node but compares, hashes and prints by the index alone,
 * so keys (2, nodeA) and (2, nodeB) are equal.
 */
using System;

sealed class PortIndexKey
{
    private readonly Node owner;
    private int index;

    public PortIndexKey(int index, Node owner)
    {
        this.index = index;
        this.owner = owner;
    }

    public Node Owner { get { return this.owner; } }

    public int Index { get { return this.index; } }

    public void SetIndex(int index)
    {
        this.index = index;
    }

    public override bool Equals(object obj)
    {
        if (!(obj is PortIndexKey))
            return false;

        return IsSameAs((PortIndexKey)obj);
    }

    public bool IsSameAs(PortIndexKey other)
    {
        return other.index == this.index;
    }

    public static bool operator ==(PortIndexKey left, PortIndexKey right)
    {
        // Two nulls or the same reference are equal and exactly one null is unequal, so IsSameAs
        // is never reached with null from here.
        if (ReferenceEquals(left, right))
            return true;
        if (ReferenceEquals(left, null) || ReferenceEquals(right, null))
            return false;

        return left.IsSameAs(right);
    }

    public static bool operator !=(PortIndexKey left, PortIndexKey right)
    {
        return !(left == right);
    }

    public override int GetHashCode()
    {
        return this.index.GetHashCode();
    }

    public override string ToString()
    {
        return this.index.ToString();
    }
}
