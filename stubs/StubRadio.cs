// Stand-in for the radio (a device), reached in-process through a port named stub:PATH: its memory is the
// bytes of the file PATH. It answers read frames from that memory: the data area from the file's start,
// the picture area from PictureOffset. A frame it cannot answer gets an error frame.
using System;
using System.Collections.Generic;
using System.IO;

sealed class StubRadio
{
    public const uint PictureOffset = 0x10000;

    readonly byte[] memory;
    readonly List<byte> received = new List<byte>();
    readonly Queue<byte> answers = new Queue<byte>();

    public StubRadio(string path)
    {
        memory = File.ReadAllBytes(path);
    }

    public void Receive(byte[] buffer, int offset, int count)
    {
        for (int i = 0; i < count; i++)
            received.Add(buffer[offset + i]);
        while (received.Count >= FrameHeader.ByteCount)
        {
            FrameHeader request = FrameHeader.FromBytes(received.GetRange(0, FrameHeader.ByteCount).ToArray());
            if (received.Count < FrameHeader.ByteCount + request.Length)
                return;
            received.RemoveRange(0, FrameHeader.ByteCount + (int)request.Length);
            Answer(request);
        }
    }

    void Answer(FrameHeader request)
    {
        long start = request.Offset + (request.Info == FrameType.ReadPicture ? PictureOffset : 0);
        bool readable = (request.Info == FrameType.ReadData || request.Info == FrameType.ReadPicture) && start + request.Size <= memory.Length;
        byte[] data = new byte[readable ? request.Size : 0];
        if (readable)
            Array.Copy(memory, start, data, 0, data.Length);
        FrameHeader answer = new FrameHeader();
        answer.Info = readable ? FrameType.Answer : FrameType.Error;
        answer.Id = request.Id;
        answer.Offset = request.Offset;
        answer.Size = request.Size;
        answer.Length = (uint)data.Length;
        answer.Checksum = FrameHeader.ChecksumOf(data);
        foreach (byte b in answer.ToBytes())
            answers.Enqueue(b);
        foreach (byte b in data)
            answers.Enqueue(b);
    }

    public int Send(byte[] buffer, int offset, int count)
    {
        if (answers.Count == 0)
            throw new TimeoutException("The radio did not answer.");
        int n = Math.Min(count, answers.Count);
        for (int i = 0; i < n; i++)
            buffer[offset + i] = answers.Dequeue();
        return n;
    }
}
