/*
 * Holds an IntPtr and turns other values into one. SetValue takes only a boxed IntPtr. Combine
 * copies another value's timestamp and converts that value's content, choosing the conversion by
 * the Kind it reports. Clone copies both the pointer and the timestamp.
 */
using System;

internal sealed class PointerValue : ValueBase2
{
    private IntPtr pointer;

    public IntPtr Pointer
    {
        get { return pointer; }
        set { pointer = value; }
    }

    public override ValueBase2 Clone()
    {
        PointerValue copy = new PointerValue();
        copy.Pointer = pointer;
        copy.Timestamp = Timestamp;
        return copy;
    }

    public override object GetValue()
    {
        return Pointer;
    }

    public override void SetValue(object value)
    {
        // Unboxing needs an exact boxed IntPtr; a boxed int or long throws InvalidCastException.
        Pointer = (IntPtr)value;
    }

    public override ValueKind Kind
    {
        get { return ValueKind.IntPtr; }
    }

    public override ValueBase2 Combine(ValueBase2 other)
    {
        // Set before the switch, so an unsupported kind still changes the timestamp.
        Timestamp = other.Timestamp;
        switch (other.Kind)
        {
            case ValueKind.IntPtr:
                Pointer = ((PointerValue)other).Pointer;
                break;
            case ValueKind.Short:
                Pointer = (IntPtr)((Int16Value)other).Value;
                break;
            case ValueKind.SByte:
                Pointer = (IntPtr)((ShortValue2)other).Value;
                break;
            case ValueKind.Int:
                Pointer = (IntPtr)((IntegerValue)other).Value;
                break;
            case ValueKind.UInt:
                Pointer = (IntPtr)(int)((SingleValue)other).Value;
                break;
            case ValueKind.UShort:
                Pointer = (IntPtr)((ShortValue)other).Value;
                break;
            case ValueKind.Long:
                // In a 32-bit process, a long outside the Int32 range throws OverflowException
                // when converted to IntPtr.
                Pointer = (IntPtr)((Int64Value)other).Value;
                break;
            case ValueKind.ULong:
                Pointer = (IntPtr)((UInt64Value)other).Value;
                break;
            case ValueKind.Char:
                Pointer = (IntPtr)((DoubleValue2)other).Value;
                break;
            case ValueKind.Bool:
                Pointer = (IntPtr)Convert.ToInt32(((BooleanValue)other).Value);
                break;
            case ValueKind.Float:
                // Truncates toward zero through long, so 3.9 becomes 3; the Decimal case uses
                // Convert and rounds instead.
                Pointer = (IntPtr)(long)((FloatValue)other).Value;
                break;
            case ValueKind.Decimal:
                Pointer = new IntPtr(Convert.ToInt64(((DecimalValue)other).Value));
                break;
            case ValueKind.Double:
                Pointer = (IntPtr)(long)((DoubleValue)other).Value;
                break;
            case ValueKind.Method:
                // Taken as it is, with no conversion.
                Pointer = ((MethodValue)other).Value;
                break;
            default:
                // Kinds without a case here, such as Byte or UIntPtr, throw.
                throw new ArgumentOutOfRangeException();
        }
        return this;
    }
}
