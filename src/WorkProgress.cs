/// <summary>
/// The progress that a status carries: how much of the whole is done.
/// </summary>
internal sealed class WorkProgress
{
    private readonly int done;
    private readonly int total;

    public WorkProgress(int done, int total)
    {
        this.done = done;
        this.total = total;
    }

    public int Percent
    {
        get { return total > 0 ? (int)(100L * done / total) : 100; }
    }
}
