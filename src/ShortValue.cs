/*
 * Holder for an unsigned 16-bit value that reports ValueKind.UShort. SetValue narrows many numeric
 * CLR types into it, and Clone copies value and timestamp. Combine takes a token's timestamp and
 * converts its value according to the token's kind, throwing for non-numeric kinds.
 */
using System;

sealed class ShortValue : ValueBase2
{
    //*******************************************************************
    // プロパティ (プライベートフィールド)
    //*******************************************************************

    private ushort value;
    public ushort Value
    {
        get
        {
            return this.value;
        }
        set
        {
            this.value = value;
        }
    }


    //*******************************************************************
    // 値の取得・設定
    //*******************************************************************

    public override object GetValue()
    {
        return this.Value;
    }

    public override void SetValue(object value)
    {
        // Explicit casts in the default unchecked context wrap or truncate instead of throwing:
        // short -1 gives 65535, int 70000 gives 4464 and double 3.9 gives 3.
        if (value is short)
        {
            this.Value = (ushort)(short)value;
            return;
        }
        if (value is int)
        {
            this.Value = (ushort)(int)value;
            return;
        }
        if (value is long)
        {
            this.Value = (ushort)(long)value;
            return;
        }
        if (value is uint)
        {
            this.Value = (ushort)(uint)value;
            return;
        }
        if (value is ulong)
        {
            this.Value = (ushort)(ulong)value;
            return;
        }
        if (value is float)
        {
            this.Value = (ushort)(float)value;
            return;
        }
        if (value is double)
        {
            this.Value = (ushort)(double)value;
            return;
        }
        // Any other type, such as byte, decimal or string, goes through Convert.ToUInt16, which
        // rounds and throws OverflowException when out of range. Decimal 2.5 gives 2 and 70000m
        // throws.
        this.Value = Convert.ToUInt16(value);
    }


    //*******************************************************************
    // オーバーライド メソッド
    //*******************************************************************

    public override ValueBase2 Clone()
    {
        ShortValue token = new ShortValue();
        token.Value = this.Value;
        // The clone also carries the timestamp, so source and copy match on Timestamp as well as
        // Value.
        token.Timestamp = this.Timestamp;
        return token;
    }

    public override ValueKind Kind
    {
        get
        {
            return ValueKind.UShort;
        }
    }

    /// <summary>
    /// 自分自身にパラメタを代入する。
    /// </summary>
    /// <param name="token">コピー元オブジェクト</param>
    public override ValueBase2 Combine(ValueBase2 token)
    {
        // メンバへコピー
        this.Timestamp = token.Timestamp;

        // 型にあわせて代入
        switch (token.Kind)
        {
            case ValueKind.Bool:
                // Convert maps true to 1 and false to 0.
                Value = Convert.ToUInt16(((BooleanValue)token).Value);
                break;
            case ValueKind.Byte:
                Value = ((BoolValue)token).Value;
                break;
            case ValueKind.Char:
                Value = ((DoubleValue2)token).Value;
                break;
            case ValueKind.Decimal:
                // Unlike the casts below, Convert rounds and throws OverflowException on an
                // out-of-range decimal; 3.5 gives 4.
                Value = Convert.ToUInt16(((DecimalValue)token).Value);
                break;
            case ValueKind.Double:
                // These casts truncate and, unchecked, wrap: a double 1.9 gives 1, and an Int
                // value of 65537 gives 1.
                Value = (ushort)((DoubleValue)token).Value;
                break;
            case ValueKind.Float:
                Value = (ushort)((FloatValue)token).Value;
                break;
            case ValueKind.Int:
                Value = (ushort)((IntegerValue)token).Value;
                break;
            case ValueKind.IntPtr:
                Value = (ushort)(int)((PointerValue)token).Pointer;
                break;
            case ValueKind.UIntPtr:
                Value = (ushort)(uint)((UIntPtrValue)token).Value;
                break;
            case ValueKind.Long:
                Value = (ushort)((Int64Value)token).Value;
                break;
            case ValueKind.SByte:
                Value = (ushort)((ShortValue2)token).Value;
                break;
            case ValueKind.Short:
                Value = (ushort)((Int16Value)token).Value;
                break;
            case ValueKind.UShort:
                Value = ((ShortValue)token).Value;
                break;
            case ValueKind.UInt:
                Value = (ushort)((SingleValue)token).Value;
                break;
            case ValueKind.ULong:
                Value = (ushort)((UInt64Value)token).Value;
                break;
            // Text, object, null and collection kinds have no numeric conversion here and throw
            // ArgumentOutOfRangeException, as does any kind not listed.
            case ValueKind.String:
            case ValueKind.Object:
            case ValueKind.Null:
            case ValueKind.Array:
            case ValueKind.ByteArray:
            case ValueKind.Collection:
            case ValueKind.ArrayCollection:
            case ValueKind.ArrayArray:
            default:
                throw new ArgumentOutOfRangeException();
        }

        return this;
    }
}
