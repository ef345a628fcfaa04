/*
 * Drives the transport and handlers with a ScriptedPort to check how malformed replies, failed
 * port calls and bad input map to SerialRespError codes. Input that is refused is expected to
 * produce no sent packet. SerialPortComm's parameter rules and packet splitting are checked
 * directly. Its receive buffer, port and port-found flag are static, so those tests set them
 * directly and reach the private delimiter check through reflection.
 */
using System.IO;
using System.IO.Ports;
using System.Reflection;
using System.Text;
using CommandHandler;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The transport's checks and error paths, and SerialPortComm's parameter rules.
    /// </summary>
    public class TransportRulesTests
    {
        /// <summary>
        /// A 100 ms packet timeout keeps the no-reply cases short; the other settings keep their
        /// defaults.
        /// </summary>
        private static SerialDataTransport Transport(ScriptedPort port)
        {
            var transport = new SerialDataTransport(port);
            transport.SetSerialPortParameters(new SerialPortSettings { packetReceiveTimeout = 100 });
            return transport;
        }

        private static UserSettingCommandHandler User(ScriptedPort port)
        {
            var handler = new UserSettingCommandHandler(port);
            handler.setSerialSettings(new SerialPortSettings { packetReceiveTimeout = 100 });
            return handler;
        }

        [Theory]
        [InlineData("SSE", SerialRespError.ERR)]
        [InlineData(null, SerialRespError.TimeOut)]
        [InlineData("SEDAhome", SerialRespError.FormatError)]
        [InlineData("SSDA", SerialRespError.FormatError)]
        public void ReplyErrors(string reply, SerialRespError expected)
        {
            // A reply of "SSE" is expected as ERR, and no reply at all as TimeOut. "SEDAhome",
            // which has another prefix, and a bare "SSDA" are both expected as FormatError.
            var handler = User(new ScriptedPort(reply));
            string ssid = string.Empty;
            Assert.False(handler.GetWifiSSID(ref ssid));
            Assert.Equal(expected, handler.GetErrorCode());
        }

        [Fact]
        public void LongDataCrcMismatchSendsEAndWritesNoFile()
        {
            // The size frame announces 3 bytes and frame 01 carries "abc". The last reply is
            // expected to fail the check, after which the handler sends "LLE" and leaves no target
            // file behind.
            var port = new ScriptedPort("LLFA0000000003", "LLFA01abc", "LLFAFF0000");
            string target = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            var handler = User(port);
            Assert.False(handler.GetLogList(target));
            Assert.Equal(SerialRespError.FrameDataCRCError, handler.GetErrorCode());
            Assert.Equal("LLE", port.Sent[port.Sent.Count - 1]);
            Assert.False(File.Exists(target));
        }

        [Theory]
        [InlineData("LLFA01abc", SerialRespError.FrameDataSizeError, "LLFA0000000002")]
        [InlineData("LLFA02abc", SerialRespError.FormatError, "LLFA0000000003")]
        [InlineData("LLFA01abc", SerialRespError.FormatError, "LLFAzz00000003")]
        [InlineData("LLFA01abc", SerialRespError.FormatError, "LLFA000003")]
        public void LongDataFrameErrors(string frame, SerialRespError expected, string sizeFrame)
        {
            // A size of 2 against the 3 bytes received is expected to give FrameDataSizeError. A
            // first frame numbered 02, letters in the size field, or a size field four characters
            // short are expected to give FormatError.
            var handler = User(new ScriptedPort(sizeFrame, frame));
            Assert.False(handler.GetLogList(Path.GetTempFileName()));
            Assert.Equal(expected, handler.GetErrorCode());
        }

        [Fact]
        public void PortOpenAndCloseFailures()
        {
            // The first call fails before sending, so "ETO" is still queued for the second call.
            // That call is expected to fail only at close, with SerialPortCloseError.
            var port = new ScriptedPort("ETO") { OpenResult = false };
            var handler = User(port);
            Assert.False(handler.CheckDevice());
            Assert.Equal(SerialRespError.SerialPortOpenError, handler.GetErrorCode());
            Assert.Empty(port.Sent);

            port.OpenResult = true;
            port.CloseResult = false;
            Assert.False(handler.CheckDevice());
            Assert.Equal(SerialRespError.SerialPortCloseError, handler.GetErrorCode());
        }

        [Fact]
        public void EmptyCommandOrDataIsRefusedBeforeSending()
        {
            var port = new ScriptedPort();
            var transport = Transport(port);
            Assert.False(transport.SendCmd(string.Empty));
            Assert.Equal(SerialRespError.InputError, transport.GetErrorCode());
            // Clearing the code keeps the next assertion from passing on the InputError left by
            // the first call.
            transport.SetErrorCode(SerialRespError.None);
            Assert.False(transport.ShortDataSend("SS", string.Empty));
            Assert.Equal(SerialRespError.InputError, transport.GetErrorCode());
            Assert.Empty(port.Sent);
        }

        [Fact]
        public void CheckFileSizeAndAscii()
        {
            var transport = Transport(new ScriptedPort());
            string path = Path.GetTempFileName();
            // A missing file gives FileIoError, and eleven characters against a limit of 10 give
            // FileSizeOverError.
            Assert.False(transport.CheckFileSizeAndASCII(path + ".missing", 10, true));
            Assert.Equal(SerialRespError.FileIoError, transport.GetErrorCode());

            File.WriteAllText(path, "0123456789A");
            Assert.False(transport.CheckFileSizeAndASCII(path, 10, true));
            Assert.Equal(SerialRespError.FileSizeOverError, transport.GetErrorCode());

            File.WriteAllBytes(path, Encoding.ASCII.GetBytes("key\n"));
            // "key\n" fits the size, but with the ASCII check on, its newline is expected to be
            // refused as InputError; with the check off, the same file passes.
            Assert.False(transport.CheckFileSizeAndASCII(path, 10, true));
            Assert.Equal(SerialRespError.InputError, transport.GetErrorCode());
            Assert.True(transport.CheckFileSizeAndASCII(path, 10, false));
            File.Delete(path);
        }

        [Theory]
        [InlineData("123456789012345678")]
        [InlineData("12345678901234567a9")]
        public void SetHwInfoRefusesBadValues(string info)
        {
            // The queued "HIO" is never used: both values are refused before anything is sent, and
            // no serial settings are applied.
            var port = new ScriptedPort("HIO");
            var handler = new initSettingHandler(port);
            Assert.False(handler.SetHwInfo(info));
            Assert.Equal(SerialRespError.InputError, handler.GetErrorCode());
            Assert.Empty(port.Sent);
        }

        [Fact]
        public void SerialPortCommParameterRules()
        {
            var comm = new SerialPortComm(new SerialPort());
            var valid = new SerialPortSettings { PortName = "COM3", BaudRate = 115200, DataBits = 8, packetReceiveTimeout = 3000 };
            Assert.True(comm.SetSerialPortParameters(valid));

            // Each case starts from valid and changes one field. A non-COM port name, 200 or
            // 230400 baud, 6 data bits and a zero timeout are all expected to be refused.
            var set = valid; set.PortName = "/dev/ttyS0";
            Assert.False(comm.SetSerialPortParameters(set));
            set = valid; set.BaudRate = 200;
            Assert.False(comm.SetSerialPortParameters(set));
            set = valid; set.BaudRate = 230400;
            Assert.False(comm.SetSerialPortParameters(set));
            set = valid; set.DataBits = 6;
            Assert.False(comm.SetSerialPortParameters(set));
            set = valid; set.packetReceiveTimeout = 0;
            Assert.False(comm.SetSerialPortParameters(set));
        }

        [Fact]
        public void SerialPortCommKeepsTheBytesAfterTheCarriageReturn()
        {
            var comm = new SerialPortComm(new SerialPort());
            // "SSO\rSS" holds one packet ended by a carriage return, plus two bytes of the next
            // packet. The split should return "SSO" and keep "SS" in the buffer for the following
            // packet.
            SerialPortComm.RcvBuffer = Encoding.ASCII.GetBytes("SSO\rSS");
            typeof(SerialPortComm).GetMethod("checkDelimiter", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(comm, null);
            string packet = string.Empty;
            Assert.True(comm.getPacket(ref packet));
            Assert.Equal("SSO", packet);
            Assert.Equal("SS", Encoding.ASCII.GetString(SerialPortComm.RcvBuffer));
        }

        [Fact]
        public void SerialPortCommOpenNeedsAFoundPort()
        {
            var port = new SerialPort();
            var comm = new SerialPortComm(port);
            Assert.True(comm.SetSerialPortParameters(new SerialPortSettings { PortName = "COM3", BaudRate = 115200, DataBits = 8, packetReceiveTimeout = 3000 }));
            // With no port found, both Open and Close are expected to fail, while myPort stays the
            // SerialPort passed to the constructor.
            SerialPortComm.comPortExists = false;
            Assert.False(comm.Open());
            Assert.Same(port, SerialPortComm.myPort);
            Assert.False(comm.Close());
        }
    }
}
