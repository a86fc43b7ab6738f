using System;
using System.IO;
using BFDX.IO.Ports.Protocol_v1;

public sealed partial class SettingsForm2
{
    /// <summary>
    /// The program's side of the protocol: it reads an area of the radio's memory into the working set, a packet at a time.
    /// </summary>
    sealed class RemoteCaller
    {
        ProSerialPort port;
        StatusChangedHandler statusChanged;
        FrameType area;
        MemoryStream workingSet = new MemoryStream();
        int id;

        /// <summary>The area that the requests read: the data area or the picture area.</summary>
        public FrameType Area
        {
            get { return area; }
            set { area = value; }
        }

        public int Length
        {
            get { return (int)workingSet.Length; }
        }

        public byte[] WorkingSet
        {
            get { return workingSet.ToArray(); }
        }

        /// <summary>Starts a new working set, read through port; statusChanged hears of each packet.</summary>
        public void Begin(ProSerialPort port, StatusChangedHandler statusChanged)
        {
            this.port = port;
            this.statusChanged = statusChanged;
            workingSet = new MemoryStream();
        }

        /// <summary>Reads the next size bytes of the area; false when the status handler says to stop.</summary>
        public bool ReadPacket(int size, int total)
        {
            FrameHeader request = new FrameHeader();
            request.Info = area;
            request.Id = ++id;
            request.Offset = (uint)Length;
            request.Size = (uint)size;
            port.Write(request.ToBytes(), 0, FrameHeader.ByteCount);

            FrameHeader answer = FrameHeader.FromBytes(Receive(FrameHeader.ByteCount));
            byte[] data = Receive((int)answer.Length);
            if (answer.Info != FrameType.Answer)
                throw new IOException(string.Format("The radio refused to read {0} bytes at {1}.", size, request.Offset));
            if (answer.Id != request.Id)
                throw new InvalidDataException(string.Format("Answer {0} came for request {1}.", answer.Id, request.Id));
            if (answer.Length != size)
                throw new InvalidDataException(string.Format("Answer {0} carries {1} bytes, not {2}.", answer.Id, answer.Length, size));
            if (answer.Checksum != FrameHeader.ChecksumOf(data))
                throw new InvalidDataException(string.Format("Answer {0} has a wrong checksum.", answer.Id));
            workingSet.Write(data, 0, size);
            string message = string.Format("Packet {0}: {1} bytes at {2}", answer.Id, size, request.Offset);
            return statusChanged(this, new StatusChangedArgs(message, new WorkProgress(Length, total)));
        }

        byte[] Receive(int count)
        {
            byte[] bytes = new byte[count];
            for (int done = 0; done < count; )
                done += port.Read(bytes, done, count - done);
            return bytes;
        }
    }
}
