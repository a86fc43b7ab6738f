/*
 * Value holder that holds only null or a boxed value type; both the constructor and the Value
 * setter throw ArgumentException for anything else. It reports its kind as ValueKind.Null and
 * clones with the timestamp. Combine copies a token's timestamp and value into this holder,
 * merging same-type structs field by field.
 */
using System;
using System.Reflection;

sealed class ObjectValueHolder : ValueBase2
{
    /// <summary>
    /// 初期化
    /// </summary>
    public ObjectValueHolder(object value)
    {
        if (!(value == null) && !(value is ValueType))
            throw new ArgumentException();

        this.value = value;
    }


    //*******************************************************************
    // プロパティ (プライベートフィールド)
    //*******************************************************************

    private object value;
    public object Value
    {
        get
        {
            return this.value;
        }
        set
        {
            if (!(value == null) && !(value is ValueType))
                throw new ArgumentException();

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
        this.Value = value;
    }


    //*******************************************************************
    // オーバーライド メソッド
    //*******************************************************************

    public override ValueBase2 Clone()
    {
        ObjectValueHolder token = new ObjectValueHolder(this.value);
        token.Timestamp = this.Timestamp;
        return token;
    }

    public override ValueKind Kind
    {
        get
        {
            return ValueKind.Null;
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
            case ValueKind.Null:
                // With nothing held yet, the token's value is taken as is, whether null or boxed.
                if (this.Value == null)
                {
                    this.Value = ((ObjectValueHolder)token).Value;
                }
                else
                {
                    Type type = this.Value.GetType();
                    object value = ((ObjectValueHolder)token).Value;

                    // プリミティブ・列挙型以外で代入可能ならフィールドごとにコピー
                    if (value != null && !type.IsPrimitive && !type.IsEnum && type.IsAssignableFrom(value.GetType()))
                    {
                        // リフレクション向けフラグを得る
                        BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy | BindingFlags.GetField | BindingFlags.SetField;

                        // フィールド情報を取得してそれぞれの値を設定
                        FieldInfo[] fields = type.GetFields(flags);
                        foreach (FieldInfo field in fields)
                        {
                            field.SetValue(this.Value, field.GetValue(value));
                        }
                    }
                    else
                    {
                        this.Value = value;
                    }
                }
                break;
            case ValueKind.Bool:
                Value = ((BooleanValue)token).Value;
                break;
            case ValueKind.Object:
            default:
                // Other kinds go through GetValue and the Value setter, so a token that yields a
                // non-null reference such as a string throws ArgumentException.
                Value = token.GetValue();
                break;
        }

        return this;
    }
}
