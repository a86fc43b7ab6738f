/*
 * Serial port description in which only the port name varies; the other settings are fixed at 9600
 * baud, 8 data bits, no parity and one stop bit.
 */
using System.IO.Ports;

sealed class SerialPortSettings
{
    private string portName;
    public string PortName { get { return this.portName; } set { this.portName = value; } }

    public SerialPortSettings(string name)
    {
        Init(name);
    }

    public int BaudRate { get { return 9600; } }
    public int DataBits { get { return 8; } }
    public Parity Parity { get { return Parity.None; } }
    public StopBits StopBits { get { return StopBits.One; } }
    /// <summary>
    /// A constant 1000 on every read, with no setter.
    /// </summary>
    public int ReadTimeout { get { return 1000; } }

    private void Init(string name)
    {
        ResourceLoader.GetInvoker().Invoke(ResourceLoader.GetStream(), "!,A'sT:_aJ", new object[] { this, name });
    }

    [Body("!,A'sT:_aJ")]
    private void InitBody(string name)
    {
        PortName = name;
    }
}
