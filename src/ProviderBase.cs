/// <summary>
/// Something that provides a payload.
/// </summary>
internal abstract class ProviderBase
{
    public abstract Payload Create();
}

internal enum Payload
{
    Channel
}

internal sealed class Channel
{
}

internal sealed class Node
{
}
