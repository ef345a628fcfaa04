/*
 * Carries CR-terminated text packets over System.IO.Ports.SerialPort for ISerialPort. sendPacket
 * encodes a string as Shift-JIS, writes it plus a CR and clears the receive state. The
 * DataReceived event appends incoming bytes to RcvBuffer and moves the text before the first CR
 * into RcvCommand, setting commandReceived, which getPacket polls and clears. Port, buffers and
 * flags are static, so all instances share them. FindComPorts must find a port and
 * SetSerialPortParameters must accept settings before Open, which builds a fresh SerialPort on
 * each call.
 */
using System;
using System.Linq;
using System.Text;
using System.IO.Ports;
using System.IO;

namespace CommandHandler
{
    public class SerialPortComm : ISerialPort
    {
        /// <summary>
        /// Replaced on every Open; the instance passed to the constructor is used only until then.
        /// </summary>
        internal static SerialPort myPort;
        internal SerialPortSettings serialSet;

        internal static bool comPortExists = false;
        /// <summary>
        /// Null until the first sendPacket; DataReceived drops incoming bytes while it is null.
        /// </summary>
        internal static byte[] RcvBuffer;
        internal static byte[] RcvCommand;
        internal SerialDataReceivedEventHandler tmpDataRcvEvent;
        internal static SerialError SerialErrorReceived;
        /// <summary>
        /// Set by checkDelimiter once RcvCommand holds a complete packet, cleared by getPacket.
        /// </summary>
        internal static bool commandReceived = false;
        /// <summary>
        /// CR (0x0D) ends every packet in both directions.
        /// </summary>
        internal const byte Delimiter = 0x0d;
        internal static bool CommlogDebugON = false;
        internal StringBuilder commlogstr;
        
        public SerialPortComm(SerialPort serialPort)
        {
            myPort = serialPort;
        }

        public bool sendPacket(string cmd)
        {
            if (!myPort.IsOpen) return false;

            // Emptying both buffers before each send drops leftovers from an earlier reply, and
            // turns a null buffer into an empty one so DataReceived starts keeping bytes.
            Array.Resize(ref RcvBuffer, 0);
            Array.Resize(ref RcvCommand, 0);

            // default(SerialError) is 0, which is no SerialError member, so it means no error
            // until ErrorReceived records one.
            SerialErrorReceived = default(SerialError);
            try
            {
                byte[] sbuffer = Encoding.GetEncoding("SHIFT-JIS").GetBytes(cmd);

                myPort.Write(sbuffer, 0, sbuffer.GetLength(0));
                myPort.Write(new byte[] { Delimiter }, 0, 1);
            }
            catch (Exception)
            {
                return false;
            }
            if (CommlogDebugON) commlogstr.Append("->" + cmd + "<CR>\n");

            return true;
        }

        public string[] FindComPorts()
        {
            // Also sets comPortExists, which Open and Close check, so this must run first.
            // Array.Sort compares as text, so {"COM3", "COM10", "COM1"} becomes {"COM1", "COM10",
            // "COM3"}.
            string[] names = System.IO.Ports.SerialPort.GetPortNames();
            if (names.Length != 0)
            {
                comPortExists = true;
                Array.Sort(names);
            }
            else
            {
                comPortExists = false;
            }
            return names;
        }
        public bool getPacket(ref string packet)
        {
            if (commandReceived)
            {
                // Returns the packet without its CR, decoded as Shift_JIS; clearing the flag makes
                // each packet come back only once.
                packet = Encoding.GetEncoding("Shift_JIS").GetString(RcvCommand, 0, RcvCommand.Length);

                commandReceived = false;
                return true;
            }
            return false;
        }
        /// <summary>
        /// Reports any error type recorded since the last sendPacket.
        /// </summary>
        public bool getSerialError()
        {
            if (SerialErrorReceived == default(SerialError))  //default value!
            {
                return false;
            }
            return true;
        }

        public bool SetSerialPortParameters(SerialPortSettings _serialSet)
        {
            if (!checkSerialportParameters(_serialSet)) return false;
            serialSet = _serialSet;
            return true;
        }
        /// <summary>
        /// Accepts port names containing "COM", baud rates 300 to 115200, 7 or 8 data bits and a
        /// nonzero timeout; parity, stop bits and handshake are not checked.
        /// </summary>
        private bool checkSerialportParameters(SerialPortSettings _serialSet)
        {
            if (string.IsNullOrEmpty(_serialSet.PortName)) return false;
            if (!_serialSet.PortName.Contains("COM")) return false;

            if (_serialSet.BaudRate < 300 || _serialSet.BaudRate > 115200) return false;
            if (_serialSet.DataBits < 7 || _serialSet.DataBits > 8) return false;

            if (_serialSet.packetReceiveTimeout == 0) return false;

            return true;
        }

        public bool Open(Action<Object, SerialDataReceivedEventArgs> DataReceivedEvent=null)
        {
            try
            {
                if (!comPortExists)
                {
                    return false;
                }

                if (!checkSerialportParameters(serialSet)) return false;

                // Open always creates a new SerialPort from the stored settings and replaces the
                // one given to the constructor; a port still open is closed first.
                if (myPort != null && myPort.IsOpen) Close();
                myPort = new System.IO.Ports.SerialPort(serialSet.PortName, 
                                                        serialSet.BaudRate, 
                                                        serialSet.parity, 
                                                        serialSet.DataBits,
                                                        serialSet.stopbits);
                myPort.Handshake = serialSet.handshake;
               
                myPort.Open();
                // Drops bytes the driver queued before this exchange.
                myPort.DiscardInBuffer();

                //set handshake signal false
                myPort.RtsEnable = false;
                myPort.DtrEnable = false;

                //add DataReceived Event handler
                if (DataReceivedEvent == null)
                {
                    // Without a caller handler the built-in DataReceived fills RcvBuffer for
                    // getPacket; a caller handler replaces it, and then nothing in this class
                    // fills the buffer.
                    tmpDataRcvEvent = new SerialDataReceivedEventHandler(DataReceived);
                      
                }
                else
                {
                    //set event handler
                    tmpDataRcvEvent = new SerialDataReceivedEventHandler(DataReceivedEvent);
                }

                myPort.DataReceived += tmpDataRcvEvent;
                // ErrorReceived is attached on every Open and detached in Close.
                myPort.ErrorReceived += new SerialErrorReceivedEventHandler(ErrorReceived);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        public bool Close()
        {
            try
            {
                // An already closed port counts as success, but Close fails whenever FindComPorts
                // has found no port.
                if (!comPortExists)
                {
                    return false;
                }
                if (myPort.IsOpen)
                {
                    myPort.DataReceived -= tmpDataRcvEvent;
                    // A new delegate for the same method and instance removes the one added in
                    // Open.
                    myPort.ErrorReceived -= new SerialErrorReceivedEventHandler(ErrorReceived);
                    myPort.Close();
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// check whether contains Delimiter
        /// contains byte if response CR
        /// </summary>
        private void checkDelimiter()
        {
            // The bytes before the first CR become the packet; the bytes after it stay in the buffer.
            int delimiterIndex = Array.IndexOf(RcvBuffer, Delimiter);
            if (delimiterIndex >= 0)
            {
                //pult CR and copy to command
                Array.Resize(ref RcvCommand, delimiterIndex);
                Array.Copy(RcvBuffer, 0, RcvCommand, 0, delimiterIndex);
                // E.g. bytes 'H','I','O',0x0D,'X' leave "HIO" in RcvCommand and "X" in RcvBuffer.
                // Only the first CR is handled per call, so a second complete packet already in
                // the buffer waits for the next DataReceived.
                RcvBuffer = RcvBuffer.Skip(delimiterIndex + 1).ToArray();
                commandReceived = true;
            }
        }

        /// <summary>
        /// serial data receive event handler
        /// </summary>
        private void DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                // Runs on the SerialPort event thread; any exception is ignored and the handler
                // simply ends.
                SerialPort sp = (SerialPort)sender;

                int BytesToRead = sp.BytesToRead;
                byte[] buff = new byte[BytesToRead];
                int length = sp.Read(buff, 0, BytesToRead);

                //SerialBuffer check
                if (RcvBuffer == null)
                {
                    return;  //discard packet
                }

                int oldsize = RcvBuffer.Length;
                Array.Resize(ref RcvBuffer, oldsize + length);
                Array.Copy(buff, 0, RcvBuffer, oldsize, length);

                // Received text is logged as it arrives, without markers, while sent packets get
                // "->" and "<CR>".
                if(CommlogDebugON) commlogstr.Append(Encoding.GetEncoding("Shift_JIS").GetString(buff, 0, buff.Length));              

                checkDelimiter();
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// serial error receive event handler
        /// </summary>
        private void ErrorReceived(object sender, SerialErrorReceivedEventArgs e)
        {
            // Only the stored type matters to getSerialError; the cases take no action.
            SerialErrorReceived = e.EventType;
            switch (SerialErrorReceived)
            {
                case SerialError.RXOver:
                    // error occurred within the driver's internal buffer.
                    break;
                case SerialError.Overrun:
                    // overrun occurred, when a character is scrapped by the hardware
                    break;
                case SerialError.RXParity:
                    break;
                case SerialError.Frame:
                    break;
            }
        }

        public void initCommlog()
        {
            // Turns logging on and reuses a single builder, emptied on each call.
            CommlogDebugON = true;
            if (commlogstr == null)
            {
                commlogstr = new StringBuilder();
            }
            else
            {
                commlogstr.Clear();
            }
        }

        public void SaveCommLog()
        {
            if (!CommlogDebugON) return;
            CommlogDebugON = false;
            // The file name is the current time as yyyyMMddHHmmss plus "_serialCommLog.txt", in
            // the application base directory; write failures are ignored and logging stays off
            // afterwards.
            string filename = DateTime.Now.ToString("yyyyMMddHHmmss") + "_serialCommLog.txt";
            string FilePath = AppDomain.CurrentDomain.BaseDirectory + filename;
            try
            {
                File.WriteAllText(Path.GetFullPath(FilePath), commlogstr.ToString());
            }
            catch
            {
            }
        }
        public string GetCommLog()
        {
            // Also turns logging off, so a second call returns an empty string until initCommlog
            // runs again.
            if (!CommlogDebugON) return string.Empty;
            CommlogDebugON = false;
            if (commlogstr == null) return string.Empty;
            return commlogstr.ToString();
        }
    }
}
