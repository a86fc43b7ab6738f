/*
 * Packs a frame header's type, id, offset, size, length and checksum into a 21-byte array and
 * reads one back, and sums a payload's bytes into a checksum. ToBytes and FromBytes use the same
 * offsets and BitConverter's machine byte order, so these six fields survive a round trip on one
 * machine.
 */
using System;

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

    /// <summary>
    /// The bytes of a header on the line: type, id, offset, size, length, checksum.
    /// </summary>
    public const int ByteCount = 21;

    public byte[] ToBytes()
    {
        byte[] bytes = new byte[ByteCount];
        // Layout: the type takes byte 0, then four-byte fields start at 1, 5, 9, 13 and 17, ending
        // exactly at ByteCount.
        bytes[0] = (byte)info;
        BitConverter.GetBytes(id).CopyTo(bytes, 1);
        BitConverter.GetBytes(offset).CopyTo(bytes, 5);
        BitConverter.GetBytes(size).CopyTo(bytes, 9);
        BitConverter.GetBytes(length).CopyTo(bytes, 13);
        BitConverter.GetBytes(checksum).CopyTo(bytes, 17);
        return bytes;
    }

    public static FrameHeader FromBytes(byte[] bytes)
    {
        // Needs at least ByteCount bytes; BitConverter throws ArgumentException when a field would
        // run past the end of the array.
        FrameHeader header = new FrameHeader();
        header.Info = (FrameType)bytes[0];
        header.Id = BitConverter.ToInt32(bytes, 1);
        header.Offset = BitConverter.ToUInt32(bytes, 5);
        header.Size = BitConverter.ToUInt32(bytes, 9);
        header.Length = BitConverter.ToUInt32(bytes, 13);
        header.Checksum = BitConverter.ToUInt32(bytes, 17);
        return header;
    }

    /// <summary>
    /// The checksum of a payload: the sum of its bytes.
    /// </summary>
    public static uint ChecksumOf(byte[] data)
    {
        uint sum = 0;
        // The uint sum wraps past uint.MaxValue in an unchecked context; bytes 1, 2 and 255 give
        // 258, and an empty array gives 0.
        foreach (byte b in data)
            sum += b;
        return sum;
    }
}
