/*
 * Holds one value of type T behind the object-based GetValue and SetValue, so Combine can take
 * over a value of another kind: it copies the other's timestamp, then converts its value to T with
 * Convert.ChangeType. Each sealed type fixes T and the Kind it reports, and the kind follows T:
 * BoolValue holds a byte and reports Byte.
 */
using System;

/// <summary>
/// A value of one kind held as T; it takes over any value that converts to T.
/// </summary>
internal abstract class TypedValue<T> : ValueBase2
{
    private T value;

    public T Value
    {
        get { return value; }
        set { this.value = value; }
    }

    public override object GetValue()
    {
        return Value;
    }

    public override void SetValue(object value)
    {
        // Convert.ChangeType rounds and range-checks: a double 2.5 becomes a long 2, true becomes
        // a byte 1, and 300 into a byte throws OverflowException.
        Value = (T)Convert.ChangeType(value, typeof(T));
    }

    public override ValueBase2 Clone()
    {
        // A shallow field-by-field copy that keeps both the value and the timestamp; with a
        // reference T the copy would share the object.
        return (ValueBase2)MemberwiseClone();
    }

    public override ValueBase2 Combine(ValueBase2 other)
    {
        // The timestamp is taken before the conversion, so a conversion that throws still leaves
        // the new timestamp in place.
        Timestamp = other.Timestamp;
        SetValue(other.GetValue());
        return this;
    }
}

internal sealed class BoolValue : TypedValue<byte> { public override ValueKind Kind { get { return ValueKind.Byte; } } }
internal sealed class BooleanValue : TypedValue<bool> { public override ValueKind Kind { get { return ValueKind.Bool; } } }
internal sealed class ShortValue2 : TypedValue<sbyte> { public override ValueKind Kind { get { return ValueKind.SByte; } } }
internal sealed class Int16Value : TypedValue<short> { public override ValueKind Kind { get { return ValueKind.Short; } } }
internal sealed class SingleValue : TypedValue<uint> { public override ValueKind Kind { get { return ValueKind.UInt; } } }
internal sealed class Int64Value : TypedValue<long> { public override ValueKind Kind { get { return ValueKind.Long; } } }
internal sealed class UInt64Value : TypedValue<ulong> { public override ValueKind Kind { get { return ValueKind.ULong; } } }
internal sealed class FloatValue : TypedValue<float> { public override ValueKind Kind { get { return ValueKind.Float; } } }
internal sealed class DoubleValue : TypedValue<double> { public override ValueKind Kind { get { return ValueKind.Double; } } }
internal sealed class DecimalValue : TypedValue<decimal> { public override ValueKind Kind { get { return ValueKind.Decimal; } } }
internal sealed class DoubleValue2 : TypedValue<char> { public override ValueKind Kind { get { return ValueKind.Char; } } }
internal sealed class UIntPtrValue : TypedValue<UIntPtr> { public override ValueKind Kind { get { return ValueKind.UIntPtr; } } }

/// <summary>A method's pointer.</summary>
internal sealed class MethodValue : TypedValue<IntPtr> { public override ValueKind Kind { get { return ValueKind.Method; } } }
