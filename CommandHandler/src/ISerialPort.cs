using System;
using System.IO.Ports;

namespace CommandHandler
{
    /// <summary>
    /// Serial Port Interface Define
    /// You can use your own communication class this interface for UserSettingCommandHandler/HWTestCommandHandler
    /// </summary>
    public interface ISerialPort
    {
        /// <summary>
        /// The receive handler is optional; a default of null opens the port without registering
        /// one.
        /// </summary>
        bool Open(Action<object, SerialDataReceivedEventArgs> DataReceivedEvent = null);
        bool Close();
        string[] FindComPorts();
        /// <summary>
        /// The packet is returned through ref as a string, so binary payloads also pass through
        /// this string path.
        /// </summary>
        bool getPacket(ref string packet);
        bool SetSerialPortParameters(SerialPortSettings _serialSet);
        bool sendPacket(string cmd);
        void SaveCommLog();
        void initCommlog();
        string GetCommLog();
        bool getSerialError();
    }

    /// <summary>
    /// serial port setting struct
    /// </summary>
    public struct SerialPortSettings
    {
        public String PortName;
        public Int32 BaudRate;
        public Int32 DataBits;
        public Parity parity;
        public StopBits stopbits;
        public Handshake handshake;
        /// <summary>
        /// The timeout is read when waiting for a packet; its unit is not fixed by this struct.
        /// </summary>
        public int packetReceiveTimeout;
    }
}
