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
        if (value is long)
        {
            Value = (int)(long)value;
            return;
        }
        if (value is ushort)
        {
            Value = (int)(ushort)value;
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
        Value = Convert.ToInt32(value);
    }

    public override ValueBase2 __na9de017abfaf70d7a7552963()
    {
        IntegerValue copy = new IntegerValue();
        copy.Value = value;
        copy.fo(fo());
        return copy;
    }

    public override ValueKind Kind
    {
        get { return ValueKind.Integer; }
    }

    public override ValueBase2 Combine(ValueBase2 other)
    {
        fo(other.fo());
        switch (other.Kind)
        {
            case ValueKind.Bool:
                Value = (int)Convert.ToByte(((BoolValue)other).aag());
                break;
            case ValueKind.Int16:
                Value = (int)((Int16Value)other).fq();
                break;
            case ValueKind.Short2:
                Value = (int)((ShortValue2)other).nb();
                break;
            case ValueKind.Integer:
                Value = ((IntegerValue)other).Value;
                break;
            case ValueKind.Single:
                Value = (int)((SingleValue)other).aii();
                break;
            case ValueKind.Short:
                Value = (int)((ShortValue)other).Value;
                break;
            case ValueKind.UInt64:
                Value = Convert.ToInt32(((UInt64Value)other).aos());
                break;
            case ValueKind.Decimal:
                Value = Convert.ToInt32(((DecimalValue)other).aig());
                break;
            case ValueKind.Boolean:
                Value = Convert.ToInt32(((BooleanValue)other).awt());
                break;
            case ValueKind.Pointer:
                Value = (int)((PointerValue)other).Pointer;
                break;
            case ValueKind.UIntPtr:
                Value = (int)(uint)((UIntPtrValue)other).apg();
                break;
            case ValueKind.Float:
                Value = (int)((FloatValue)other).awn();
                break;
            case ValueKind.Double:
                Value = (int)((DoubleValue)other).ara();
                break;
            case ValueKind.Double2:
                Value = (int)((DoubleValue2)other).gg();
                break;
            case ValueKind.Int64:
                Value = (int)((Int64Value)other).awp();
                break;
            default:
                throw new ArgumentOutOfRangeException();
        }
        return this;
    }
}
