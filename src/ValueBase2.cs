/// <summary>
/// A value that is read and set as an object.
/// </summary>
internal abstract class ValueBase2 : AbstractValue
{
    public abstract object GetValue();

    public abstract void SetValue(object value);
}
