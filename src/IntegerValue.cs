/*
 * Holds an int and turns other values into one. SetValue converts boxed numbers. Combine copies
 * another value's timestamp and converts that value's content, choosing the conversion by the Kind
 * it reports. Clone copies both the number and the timestamp.
 */
using System;

internal sealed class IntegerValue : ValueBase2
{
    private int value;

    public int Value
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
        // These explicit casts truncate toward zero and, in an unchecked context, keep the low 32
        // bits: uint 4294967295 becomes -1 and float 2.9 becomes 2.
        if (value is long)
        {
            Value = (int)(long)value;
            return;
        }
        if (value is ushort)
        {
            Value = (ushort)value;
            return;
        }
        if (value is uint)
        {
            Value = (int)(uint)value;
            return;
        }
        if (value is ulong)
        {
            Value = (int)(ulong)value;
            return;
        }
        if (value is float)
        {
            Value = (int)(float)value;
            return;
        }
        if (value is double)
        {
            Value = (int)(double)value;
            return;
        }
        // Every other type goes through Convert.ToInt32. It rounds instead of truncating, so
        // decimal 2.5 gives 2 and 3.5 gives 4. It throws OverflowException when the value is out
        // of range and returns 0 for null.
        Value = Convert.ToInt32(value);
    }

    public override ValueBase2 Clone()
    {
        IntegerValue copy = new IntegerValue();
        copy.Value = value;
        copy.Timestamp = Timestamp;
        return copy;
    }

    public override ValueKind Kind
    {
        get { return ValueKind.Int; }
    }

    public override ValueBase2 Combine(ValueBase2 other)
    {
        // The timestamp is taken before the switch, so a kind with no case still overwrites it
        // before the exception.
        Timestamp = other.Timestamp;
        // Each kind is paired with the class cast on its line; a value whose Kind and class differ
        // throws InvalidCastException.
        switch (other.Kind)
        {
            case ValueKind.Byte:
                Value = ((BoolValue)other).Value;
                break;
            case ValueKind.Short:
                Value = ((Int16Value)other).Value;
                break;
            case ValueKind.SByte:
                Value = ((ShortValue2)other).Value;
                break;
            case ValueKind.Int:
                Value = ((IntegerValue)other).Value;
                break;
            case ValueKind.UInt:
                Value = (int)((SingleValue)other).Value;
                break;
            case ValueKind.UShort:
                Value = ((ShortValue)other).Value;
                break;
            case ValueKind.ULong:
                Value = Convert.ToInt32(((UInt64Value)other).Value);
                break;
            case ValueKind.Decimal:
                // Convert rounds here, unlike the truncating casts in the Float and Double cases.
                Value = Convert.ToInt32(((DecimalValue)other).Value);
                break;
            case ValueKind.Bool:
                Value = Convert.ToInt32(((BooleanValue)other).Value);
                break;
            case ValueKind.IntPtr:
                Value = (int)((PointerValue)other).Pointer;
                break;
            case ValueKind.UIntPtr:
                Value = (int)(uint)((UIntPtrValue)other).Value;
                break;
            case ValueKind.Float:
                Value = (int)((FloatValue)other).Value;
                break;
            case ValueKind.Double:
                Value = (int)((DoubleValue)other).Value;
                break;
            case ValueKind.Char:
                Value = ((DoubleValue2)other).Value;
                break;
            case ValueKind.Long:
                // Keeps the low 32 bits in an unchecked context: 4294967297 becomes 1.
                Value = (int)((Int64Value)other).Value;
                break;
            default:
                // Any kind without a case above, such as Method, throws.
                throw new ArgumentOutOfRangeException();
        }
        // Returns this same instance, changed in place.
        return this;
    }
}
