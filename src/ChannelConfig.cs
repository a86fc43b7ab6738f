/// <summary>
/// Holds a channel setup as plain get/set properties: two flags, a target, a label, arrays of
/// channels and backups, and a fallback. No property checks its input, and the arrays are stored as
/// given, so callers share them.
/// </summary>
internal sealed class ChannelConfig : ProviderBase
{
    private bool active;
    private bool visible;
    private Channel target;
    private string label;
    private Channel[] channels;
    private Channel[] backups;
    private Channel fallback;

    public bool Active
    {
        get { return active; }
        set { active = value; }
    }

    public bool Visible
    {
        get { return visible; }
        set { visible = value; }
    }

    public Channel Target
    {
        get { return target; }
        set { target = value; }
    }

    public string Label
    {
        get { return label; }
        set { label = value; }
    }

    public Channel[] Channels
    {
        get { return channels; }
        set { channels = value; }
    }

    public Channel[] Backups
    {
        get { return backups; }
        set { backups = value; }
    }

    public Channel Fallback
    {
        get { return fallback; }
        set { fallback = value; }
    }

    /// <summary>
    /// Ignores every stored property and returns the fixed Payload.Channel.
    /// </summary>
    public override Payload Create()
    {
        return Payload.Channel;
    }
}
