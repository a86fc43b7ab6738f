/*
 * Runs reads in the SettingsForm2 window against a stub port whose file holds random bytes. The
 * tests check the saved disk file, the log, the progress bar, cancelling, and the rejection of bad
 * answer frames. Connect stores port settings under SerialForm before each window opens. Read sets
 * the private fileName and calls StartWork, and RunUntil then pumps events until isWorking is
 * false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

public class SettingsForm2Tests : FormTest
{
    readonly string radio;
    /// <summary>
    /// The bmp read takes 200 bytes from 0x10000, so the extra 300 bytes keep that area inside the
    /// file.
    /// </summary>
    readonly byte[] memory = new byte[0x10000 + 300];

    public SettingsForm2Tests()
    {
        // A fixed seed gives the same bytes on every run, so a failed comparison repeats.
        new Random(7).NextBytes(memory);
        radio = Path.Combine(Folder, "radio.bin");
        File.WriteAllBytes(radio, memory);
    }

    void Connect(string port, int length)
    {
        SettingsFile.Write("SerialForm", new Dictionary<string, string> { { "PortName", port }, { "PacketSize", "64" }, { "DataLength", length.ToString() } });
    }

    Form Read(string file, params string[] args)
    {
        // Extra arguments pick the area to read: none starts at 0, while bmp starts at 0x10000, as
        // the asserts below expect.
        Form form = Open(new[] { "SettingsForm2" }.Concat(args).ToArray());
        Set(form, "fileName", file);
        Call(form, "StartWork");
        return form;
    }

    [Fact]
    public void ReadsEachAreaToADiskFileAndVerifiesIt()
    {
        Connect("stub:" + radio, 200);
        string file = Path.Combine(Folder, "data.bin");
        Form form = Read(file);
        RunUntil(() => !Get<bool>(form, "isWorking"));
        Assert.Equal(memory.Take(200), File.ReadAllBytes(file));
        string log = Get<TextBox>(form, "contentBox").Text;
        // With packets of 64 bytes, 200 bytes split into 64, 64, 64 and 8, so the fourth packet
        // starts at 192.
        Assert.Contains("Packet 4: 8 bytes at 192", log);
        Assert.Contains("verified", log);
        Assert.EndsWith("Done." + Environment.NewLine, log);
        Assert.Equal(100, Get<ProgressBar>(form, "progressBar").Value);
        form.Close();

        form = Read(file, "bmp");
        RunUntil(() => !Get<bool>(form, "isWorking"));
        Assert.Equal(memory.Skip(0x10000).Take(200), File.ReadAllBytes(file));
        form.Close();

        // The port failure must be logged by the time Read returns, with no RunUntil, and
        // toDiskButton must be enabled again.
        Connect("stub:" + Path.Combine(Folder, "missing.bin"), 200);
        form = Read(file);
        Assert.Contains("The port failed", Get<TextBox>(form, "contentBox").Text);
        Assert.True(Get<Button>(form, "toDiskButton").Enabled);
        form.Close();
    }

    [Fact]
    public void CancelAsksThenStopsTheRead()
    {
        // 4 MiB is large enough for the cancel to arrive while the read still runs, and the file
        // is rewritten so that Connect can ask for all of it.
        File.WriteAllBytes(radio, new byte[4 << 20]);
        Connect("stub:" + radio, 4 << 20);
        string file = Path.Combine(Folder, "data.bin");
        Form form = Read(file);
        RunUntil(() => Get<ProgressBar>(form, "progressBar").Value > 0);
        List<string> boxes = Answering(DialogResult.Yes, () => Get<Button>(form, "cancelButton").PerformClick());
        Assert.Single(boxes);
        RunUntil(() => !Get<bool>(form, "isWorking"));
        Assert.EndsWith("Cancelled." + Environment.NewLine, Get<TextBox>(form, "contentBox").Text);
        // A cancelled read must leave no output file behind.
        Assert.False(File.Exists(file));
        form.Close();
    }

    [Fact]
    public void AnAnswerWithAWrongIdOrChecksumFailsTheRead()
    {
        // Each pass bumps one byte of a valid frame, first offset 1 and then 17, and either change
        // must make ReadPacket throw InvalidDataException.
        foreach (int fault in new[] { 1, 17 })
        {
            Connect("stub:" + radio, 64);
            Form form = Open("SettingsForm2");
            object caller = Get<object>(form, "remoteCaller");
            var port = new BFDX.IO.Ports.Protocol_v1.ProSerialPort(new SerialPortSettings("stub:" + radio));
            port.Open();
            // The port is opened here and given to Begin so that the test can reach its stub radio
            // and queue a hand-made answer.
            caller.GetType().GetMethod("Begin").Invoke(caller, new object[] { port, null });
            FrameHeader answer = new FrameHeader { Info = FrameType.Answer, Id = 1, Size = 4, Length = 4, Checksum = 0 };
            byte[] frame = answer.ToBytes().Concat(new byte[4]).ToArray();
            frame[fault]++;
            Queue<byte> answers = Get<Queue<byte>>(Get<StubRadio>(port, "radio"), "answers");
            foreach (byte b in frame)
                answers.Enqueue(b);
            // Invoking by reflection wraps the thrown exception, so the inner exception's type is
            // what is checked.
            var e = Assert.Throws<TargetInvocationException>(() => caller.GetType().GetMethod("ReadPacket").Invoke(caller, new object[] { 4, 4 }));
            Assert.IsType<InvalidDataException>(e.InnerException);
            form.Close();
        }
    }
}
