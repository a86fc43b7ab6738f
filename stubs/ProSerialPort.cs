// Stand-in for the maker's serial protocol library (not served by any registry): it opens System.IO.Ports.SerialPort
// as SerialPortSettings describes and carries the program's bytes; a port named stub:PATH talks to the stand-in radio.
using System;
using System.IO;
using System.IO.Ports;

namespace BFDX.IO.Ports.Protocol_v1
{
    sealed class ProSerialPort
    {
        readonly SerialPortSettings settings;
        SerialPort port;
        StubRadio radio;

        public ProSerialPort(SerialPortSettings settings)
        {
            this.settings = settings;
        }

        /// <summary>Raised when the port is lost while bytes are carried.</summary>
        public event EventHandler Disconnected;

        public bool IsOpen
        {
            get { return radio != null || (port != null && port.IsOpen); }
        }

        public void Open()
        {
            if (settings.PortName.StartsWith("stub:"))
            {
                radio = new StubRadio(settings.PortName.Substring(5));
                return;
            }
            port = new SerialPort(settings.PortName, settings.BaudRate, settings.Parity, settings.DataBits, settings.StopBits);
            port.ReadTimeout = settings.ReadTimeout;
            port.Open();
        }

        public void Close()
        {
            if (port != null)
                port.Close();
            port = null;
            radio = null;
        }

        public void Write(byte[] buffer, int offset, int count)
        {
            try
            {
                if (radio != null)
                    radio.Receive(buffer, offset, count);
                else
                    port.Write(buffer, offset, count);
            }
            catch (IOException)
            {
                OnLost();
                throw;
            }
        }

        /// <summary>Reads up to count bytes; TimeoutException when none come within the read time-out.</summary>
        public int Read(byte[] buffer, int offset, int count)
        {
            try
            {
                return radio != null ? radio.Send(buffer, offset, count) : port.Read(buffer, offset, count);
            }
            catch (IOException)
            {
                OnLost();
                throw;
            }
        }

        void OnLost()
        {
            EventHandler handler = Disconnected;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }
}
