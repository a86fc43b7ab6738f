/// <summary>
/// Plain mutable pair of an integer retry count and a flag, with no validation.
/// </summary>
sealed class ReadIntHolder
{
    private int retries;
    public int Retries { get { return this.retries; } set { this.retries = value; } }

    private bool enabled;
    public bool Enabled { get { return this.enabled; } set { this.enabled = value; } }
}
