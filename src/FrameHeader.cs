internal sealed class FrameHeader
{
    private FrameType info;
    private int id;
    private uint length;
    private uint flags;
    private uint checksum;
    private uint offset;
    private uint size;

    public FrameType Info
    {
        get { return info; }
        set { info = value; }
    }

    public int Id
    {
        get { return id; }
        set { id = value; }
    }

    public uint Length
    {
        get { return length; }
        set { length = value; }
    }

    public uint Flags
    {
        get { return flags; }
        set { flags = value; }
    }

    public uint Checksum
    {
        get { return checksum; }
        set { checksum = value; }
    }

    public uint Offset
    {
        get { return offset; }
        set { offset = value; }
    }

    public uint Size
    {
        get { return size; }
        set { size = value; }
    }
}
