using System;

/// <summary>
/// What every value has: its kind, its timestamp, a copy, and taking over another value.
/// </summary>
internal abstract class AbstractValue
{
    private DateTime timestamp;

    public DateTime Timestamp
    {
        get { return timestamp; }
        set { timestamp = value; }
    }

    public abstract ValueKind Kind { get; }

    public abstract ValueBase2 Combine(ValueBase2 other);

    public abstract ValueBase2 Clone();
}
