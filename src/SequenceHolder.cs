/// <summary>
/// Holds one int that callers read and overwrite without any checks.
/// </summary>
internal sealed class SequenceHolder
{
    private int value;

    public int Value
    {
        get { return value; }
        set { this.value = value; }
    }
}
