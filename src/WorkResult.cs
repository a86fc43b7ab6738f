/// <summary>
/// How a run of the worker ended: done, cancelled, or failed and why.
/// </summary>
internal sealed class WorkResult
{
    private readonly bool cancelled;
    private readonly string error;

    public WorkResult(bool cancelled, string error)
    {
        this.cancelled = cancelled;
        this.error = error;
    }

    public override string ToString()
    {
        return error != null ? "Failed: " + error : cancelled ? "Cancelled." : "Done.";
    }
}
