/*
 * Base for values read and written as object, with a settable runtime Type and an abstract
 * sameness test.
 */
using System;

internal abstract class ValueBase : AbstractValue
{
    private Type valueType;

    public abstract object GetValue();

    public abstract void SetValue(object value);

    public abstract bool IsSameAs(ValueBase other);

    public Type ValueType
    {
        get { return valueType; }
        set { valueType = value; }
    }
}
