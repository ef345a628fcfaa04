/*
 * Runs a framed text protocol over an ISerialPort: each transfer operation opens the port, sends
 * one request built as command + subcommand (+ data), polls for the reply, checks it and closes
 * the port again. Short data travels in a single packet. Long data goes as a header frame 0
 * carrying the byte count, numbered data frames, and a trailer frame 255 carrying a CRC-16, each
 * frame acknowledged before the next. responseCheck checks replies in layers (echoed command,
 * subcommand letter, type letter, frame number) before the payload is taken out. Failures return
 * false and in most cases leave the reason in TransportError for GetErrorCode.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Timers;
using System.Diagnostics;
using System.Text;
using System.IO.Ports;
using System.IO;

namespace CommandHandler
{
    public class SerialDataTransport
    {
        /// <summary>
        /// The port of this transport; a second transport does not redirect the first one.
        /// </summary>
        internal ISerialPort _spComm = null;
        /// <summary>
        /// Classifies the subcommand letter of a reply; None means the letter was not recognised or
        /// nothing has been classified yet.
        /// </summary>
        internal enum CmdResp { None,OK, Error, Command, ShortData, LongData };
        #region response define
        /// <summary>
        /// A reply is laid out as command (2), subcommand (1), type (1), then data, and long-data
        /// data begins with a 2-digit hex frame number; e.g. "FDFB03A1" is command FD, long data,
        /// binary, frame 3, payload "A1".
        /// </summary>
        internal const int cmdlen = 2;                      //cmd length
        internal const int subcmdlen = 1;                   //sub command length
        internal const int typelen = 1;                     //type length
        internal const int frameNolen = 2;                  //frame number length
        internal const int sizelen = 8;                     //size length
        internal const int CRClen = 4;                      //CRC length
        internal const int delimiterlen = 1;                //delimitter length

        /// <summary>
        /// Subcommand letters travel in the third character of a packet; "A" is also the ASCII type
        /// letter, and the two are told apart only by their position in the packet.
        /// </summary>
        internal const string CmdCommand = "A";
        internal const string CmdShortData = "D";
        internal const string CmdLongData = "F";
        internal const string CmdOK = "O";
        internal const string CmdError = "E";
        internal const string TypeAscII = "A";
        internal const string TypeBinary = "B";
        #endregion

        /// <summary>
        /// Milliseconds that each reply wait may take; copied only when SetSerialPortParameters
        /// succeeds, so it is 0 before that.
        /// </summary>
        internal int packetReceiveTimeout;

        /// <summary>
        /// Kept per transport like the port; each failing step overwrites it, so read it right after
        /// the call that returned false.
        /// </summary>
        internal SerialRespError TransportError;

        internal const int MaxPacketSize = 255;
        /// <summary>
        /// Longest ASCII payload ShortDataSendFile accepts; long-data frames carry 250 minus the 2
        /// frame-number characters, i.e. 248 characters.
        /// </summary>
        internal const int MaxShortDataSize = 250;
        internal const int MaxFrameSize = MaxShortDataSize - frameNolen; //frame data max size: short data size - frame number
        /// <summary>
        /// Frame 0 carries the 8-digit hex total size and frame 255 the CRC; data frames are
        /// numbered from 1 and wrap from 254 back to 1, so neither reserved number is used for
        /// data.
        /// </summary>
        internal const int FirstFrame = 0;
        internal const int LastFrame = 255;
        /// <summary>
        /// Bytes from 0x20 to 0x7E are the only values CheckASCIIdata lets through.
        /// </summary>
        internal const int ASCIIStart = 0x20;   //SPAC
        internal const int ASCIIEnd = 0x7e;     //'~'

        /// <summary>
        /// Only keeps the port; port settings and the receive timeout still have to be set through
        /// SetSerialPortParameters before any exchange.
        /// </summary>
        public SerialDataTransport(ISerialPort serialPort)
        {
            _spComm = serialPort;
        }

        /// <returns>COM port list</returns>
        public string[] GetSerialPorts()
        {
            // The port implementation builds the list; SerialPortComm also records here whether
            // any port exists, which its Open and Close depend on.
            return _spComm.FindComPorts();
        }

        /// <param name="_serialSet">serial port parameters</param>
        public bool SetSerialPortParameters(SerialPortSettings _serialSet)
        {
            // The port validates the settings; when it rejects them the previous timeout stays in
            // place.
            bool ret = _spComm.SetSerialPortParameters(_serialSet);
            if (ret)
            {
                packetReceiveTimeout = _serialSet.packetReceiveTimeout;
            }
            return ret;
        }

        /// <param name="enable">true:open the port, false: close th port</param>
        /// <param name="DataReceivedEvent">Set the DataReceive Event handler</param>
        public bool serialPortOpen(bool enable, Action<Object, SerialDataReceivedEventArgs> DataReceivedEvent = null)
        {
            // Open and close failures get separate error codes; a successful open or close leaves
            // TransportError as it was.
            bool ret = false;
            if (enable)
            {
                ret = _spComm.Open(DataReceivedEvent);
                if (!ret) TransportError = SerialRespError.SerialPortOpenError;
            }
            else
            {
                ret = _spComm.Close();
                if (!ret) TransportError = SerialRespError.SerialPortCloseError;
            }
            return ret;
        }

        /// <summary>
        /// Returns true for null or empty input after recording InputError, so callers can return
        /// false straight away.
        /// </summary>
        private bool IsNullInputCheck(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                TransportError = SerialRespError.InputError;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Command Only transmitter
        /// </summary>
        /// <param name="cmd">command string(2byte)</param>
        public bool SendCmd(string cmd)
        {
            // Sends cmd + "A" and expects cmd + "O", e.g. "ETA" out and "ETO" back. The port is
            // closed even when the exchange fails, and a close failure turns the result into false
            // and replaces the earlier error with SerialPortCloseError.
            if (IsNullInputCheck(cmd)) return false;
            if (!serialPortOpen(true)) return false;
            bool result = (SerialSend(cmd, CmdCommand) && responseCheck(cmd, CmdResp.OK));
            if (!serialPortOpen(false)) return false;
            return result;
        }

        /// <summary>
        /// ShortData send  
        /// </summary>
        /// <param name="cmd">command string(2byte)</param>
        /// <param name="filePath">file full path</param>
        public bool ShortDataSendFile(string cmd, string filePath)
        {
            // The file must be printable ASCII and at most 250 characters long; it then goes out
            // as one short-data packet.
            if (IsNullInputCheck(cmd) || IsNullInputCheck(filePath)) return false;
            byte[] data = null;
            if (!ReadFile(filePath, ref data)) return false;
            if (!CheckASCIIdata(data)) return false;
            string str = System.Text.Encoding.ASCII.GetString(data);
            if (str.Length > MaxShortDataSize)
            {
                TransportError = SerialRespError.InputError;
                return false;
            }
            return ShortDataSend(cmd, str);
        }
        /// <summary>
        /// ShortData send  
        /// </summary>
        /// <param name="cmd">command string(2byte)</param>
        /// <param name="data">short data</param>
        public bool ShortDataSend(string cmd, string data, bool NULLInputCheck = true)
        {
            // Sends cmd + "DA" + data and expects cmd + "O". With NULLInputCheck false an empty
            // data string is allowed, and SerialSend then sends only cmd + "DA".
            if (IsNullInputCheck(cmd)) return false;
            if (NULLInputCheck && IsNullInputCheck(data)) return false;
            if (!serialPortOpen(true)) return false;
            bool result = (SerialSend(cmd, (CmdShortData + CmdCommand), data) && responseCheck(cmd, CmdResp.OK));
            if (!serialPortOpen(false)) return false;
            return result;
        }
        /// <summary>
        /// ShortData receive  
        /// </summary>
        /// <param name="cmd">command string(2byte)</param>
        /// <param name="filePath">file full path</param>
        public bool ShortDataReceiveFile(string cmd, string filePath)
        {
            // The received short data is written to filePath as text, replacing any existing file.
            if (IsNullInputCheck(cmd) || IsNullInputCheck(filePath)) return false;
            string data = string.Empty;
            if (!ShortDataReceive(cmd, ref data)) return false;
            return (WriteFile(data, filePath, TypeResp.ASCII));
        }
        /// <summary>
        /// ShortData receive
        /// </summary>
        /// <param name="cmd">command string(2byte)</param>
        /// <param name="data">short data</param>
        public bool ShortDataReceive(string cmd, ref string data)
        {
            // Requests with cmd + "A" and expects cmd + "D" + "A" + data; the text after those
            // four characters goes into data. A reply of type "B" or one with no data character
            // fails as FormatError.
            if (IsNullInputCheck(cmd)) return false;
            if (!serialPortOpen(true)) return false;
            bool result = (SerialSend(cmd, CmdCommand) && responseCheck(cmd, CmdResp.ShortData, TypeResp.ASCII, ref data));
            if (!serialPortOpen(false)) return false;
            return result;
        }
        /// <summary>
        /// ShortData Send and Receive
        /// </summary>
        /// <param name="cmd">command string(2byte)</param>
        /// <param name="SndData">send short data</param>
        /// <param name="RcvData">receive short data</param>
        public bool ShortDataSendAndReceive(string cmd, string SndData, ref string RcvData)
        {
            // Both directions in one exchange: cmd + "DA" + SndData goes out and cmd + "DA" +
            // reply data must come back, with no separate "O" acknowledgement; SndData must not be
            // empty.
            if (IsNullInputCheck(cmd) || IsNullInputCheck(SndData)) return false;
            if (!serialPortOpen(true)) return false;
            bool result = (SerialSend(cmd, (CmdShortData + CmdCommand), SndData) && responseCheck(cmd, CmdResp.ShortData, TypeResp.ASCII, ref RcvData));
            if (!serialPortOpen(false)) return false;
            return result;
        }
        /// <summary>
        /// LongData file send  
        /// For Device File Write
        /// </summary>
        /// <param name="cmd">command string(2byte)</param>
        /// <param name="filePath">write file path</param>
        /// <param name="tDataType">send type</param>
        public bool LongFileSend(string cmd, string filePath, TypeResp tDataType)
        {
            // Keeps the port open across every frame of one transfer; reading and splitting the
            // file happen inside LongDataSend.
            if (IsNullInputCheck(cmd) || IsNullInputCheck(filePath)) return false;
            if (!serialPortOpen(true)) return false;
            bool result = LongDataSend(cmd, filePath, tDataType);
            if (!serialPortOpen(false)) return false;
            return result;
        }
        /// <summary>
        /// LongData file receive  
        /// </summary>
        /// <param name="cmd">command string(2byte)</param>
        /// <param name="filePath">read file path</param>
        /// <param name="tDataType">Receive type</param>
        public bool LongFileReceive(string cmd, string filePath, TypeResp tDataType, string readFileName = null)
        {
            // A non-empty readFileName is sent with the first request as cmd + "DA" + name instead
            // of cmd + "A".
            if (IsNullInputCheck(cmd) || IsNullInputCheck(filePath)) return false;
            if (!serialPortOpen(true)) return false;
            bool result = LongDataReceive(cmd, filePath, tDataType, readFileName);
            if (!serialPortOpen(false)) return false;
            return result;
        }
        /// <summary>
        /// Check file size limit under fileSize
        /// and file is ASCII only
        /// </summary>
        /// <param name="filePath">file path</param>
        /// <param name="fileSize">file Size</param>
        /// <param name="ASCIIcheck">ASCII only check need?</param>
        public bool CheckFileSizeAndASCII(string filePath, long fileSize, bool ASCIIcheck)
        {
            // The size is compared with the file length in bytes before any read, so e.g. a
            // 51-byte file fails a 50-byte limit as FileSizeOverError without being opened.
            if (!File.Exists(filePath))
            {
                TransportError = SerialRespError.FileIoError;
                return false;
            }

            FileInfo fileinfo = new FileInfo(filePath);

            if (fileinfo.Length > fileSize)
            {
                TransportError = SerialRespError.FileSizeOverError;
                return false;
            }
            if (ASCIIcheck)
            {
                byte[] data = null;
                if (!ReadFile(filePath, ref data)) return false;
                if (!CheckASCIIdata(data)) return false;
                // The bytes were read only for the check; they are zeroed before the buffer is
                // dropped.
                Array.Clear(data, 0, data.Length);
            }
            return true;
        }
        /// <param name="cmd">command string(2byte)</param>
        /// <param name="filePath">Send file path</param>
        /// <param name="tDataType">Send type</param>
        private bool LongDataSend(string cmd, string filePath, TypeResp tDataType)
        {
            // Runs with the port already open; each frame waits for cmd + "O" before the next goes
            // out, and any failure stops the transfer with no trailer frame sent.
            byte[] data = null;
            int Framesize = 0;

            if (!ReadFile(filePath, ref data)) return false;

            // Binary data travels as hex text, two characters per byte, so a binary frame holds
            // 248 >> 1 = 124 bytes to fill the 248-character limit; ASCII frames hold 248 bytes as
            // they are.
            if (tDataType == TypeResp.Binary)
            {
                Framesize = MaxFrameSize >> 1;
            }
            else if (tDataType == TypeResp.ASCII)
            {
                Framesize = MaxFrameSize;
                if (!CheckASCIIdata(data)) return false;
            }
            else return false;

            //send first frame(0 frame) and total size
            if (!FrameSend(cmd, tDataType, FirstFrame, data.Length.ToString("X8"))) return false;

            // Ceiling division; e.g. 300 binary bytes at 124 per frame give (299 / 124) + 1 = 3
            // frames of 124, 124 and 52 bytes, after a header whose size field reads "0000012C".
            // An empty file gives 1 frame with no payload.
            long totalframes = ((data.Length - 1) / Framesize) + 1;
            int framecnt = 1;       //first sendframe Number

            int index = 0;
            int currentsize = 0;
            int unsendsize = data.Length;

            //send frame
            for (long i = 1; i <= totalframes; i++)
            {
                //create currentsize frame
                if (unsendsize >= Framesize)
                {
                    currentsize = Framesize;
                }
                else
                {
                    currentsize = unsendsize;
                }

                string sdata = string.Empty;

                if (tDataType == TypeResp.Binary)
                {
                    sdata = convertBinToHexAscII(data, index, currentsize);
                }
                else if (tDataType == TypeResp.ASCII)
                {
                    sdata = System.Text.Encoding.ASCII.GetString(data, index, currentsize);
                }

                // Each frame is cmd + "F" + type letter + 2-digit hex frame number + payload, e.g.
                // "FDFB01" followed by 248 hex digits for the first full binary frame.
                if (!FrameSend(cmd, tDataType, framecnt, sdata)) return false;

                index += currentsize;
                unsendsize -= currentsize;
                framecnt++;
                // Wraps 254 back to 1; a 40000-byte binary file needs 323 frames, so its 255th
                // data frame goes out numbered 1.
                if (framecnt >= LastFrame) framecnt = 1;
            }

            //send last frame(0xFF frame) and CRC
            if (!FrameSend(cmd, tDataType, LastFrame, CalcCRC16(data))) return false;
            return true;
        }

        /// <summary>
        /// recive long data
        /// </summary>
        /// <param name="cmd">command string(2byte)</param>
        /// <param name="filePath">file full path</param>
        /// <param name="tDataType">receive data type(ASCII or BINARY)</param>
        private bool LongDataReceive(string cmd, string filePath, TypeResp tDataType, string readFileName = null)
        {
            // Mirrors LongDataSend from the receiving side: the first request asks for frame 0,
            // then each cmd + "O" acknowledges the previous frame and asks for the next, up to the
            // trailer frame 255 with the CRC.
            StringBuilder rxdata = new StringBuilder();

            string KeepStr = string.Empty;
            int Framesize = 0;
            int recvRestsize = 0;
            string sendSubcmd = CmdCommand;

            if (!string.IsNullOrEmpty(readFileName))
            {
                sendSubcmd = CmdShortData + CmdCommand + readFileName;
            }

            if (!FrameReceive(cmd, sendSubcmd, ref KeepStr, tDataType, FirstFrame)) return false;

            //recive total size
            int recvTotalSize;
            // Frame 0 data is the 2-digit frame number followed by 8 hex digits of the byte count,
            // so at least 10 characters; e.g. "000000012C" means 300 bytes.
            if (KeepStr.Length < frameNolen + sizelen || !int.TryParse(KeepStr.Substring(frameNolen, sizelen), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out recvTotalSize))
            {
                TransportError = SerialRespError.FormatError;
                return false;
            }
            // Binary payload arrives as hex text, so the expected character count is twice the
            // byte count: 300 bytes means 600 characters.
            if (tDataType == TypeResp.Binary)
            {
                Framesize = MaxFrameSize >> 1;
                recvRestsize = (recvTotalSize * 2);//ascii comvert;
            }
            else if (tDataType == TypeResp.ASCII)
            {
                Framesize = MaxFrameSize;
                recvRestsize = recvTotalSize;
            }
            else return false;

            // The frame count comes from the byte count; 300 binary bytes give 3 frames. The loop
            // stops early once the expected characters have all arrived, and fails if a frame goes
            // past them.
            int totalframes = ((recvTotalSize - 1) / Framesize) + 1;
            int recvFrameCnt = 1;       //first recvFrame number is 1

            //recive frame
            for (int i = 1; i <= totalframes; i++)
            {
                if (!FrameReceive(cmd, CmdOK, ref KeepStr, tDataType, recvFrameCnt)) return false;
                // Drops the 2-digit frame number that FrameReceive has already matched against
                // recvFrameCnt.
                string recvstr = KeepStr.Substring(frameNolen);
                rxdata.Append(recvstr);
                recvRestsize -= recvstr.Length;
                if (recvRestsize < 0)
                {
                    TransportError = SerialRespError.FrameDataSizeError;
                    return false;
                }
                else if (recvRestsize == 0)
                {
                    break; //all data recv
                }
                recvFrameCnt++;
                // Same wrap as on sending: after frame 254 the next expected data frame is 1.
                if (recvFrameCnt >= LastFrame) recvFrameCnt = 1;
            }

            //last recvframe(255)
            if (!FrameReceive(cmd, CmdOK, ref KeepStr, tDataType, LastFrame)) return false;

            //CRC check
            //recive CRC
            string recvCRC = KeepStr.Substring(frameNolen);
            // The CRC is computed over the decoded bytes, not the hex text, and compared as text
            // with the 4 uppercase hex digits CalcCRC16 produces.
            string calcCRC = string.Empty;
            if (tDataType == TypeResp.Binary)
            {
                calcCRC = CalcCRC16(HexStringToByteArray(rxdata.ToString()));
            }
            else if (tDataType == TypeResp.ASCII)
            {
                calcCRC = CalcCRC16(System.Text.Encoding.ASCII.GetBytes(rxdata.ToString()));
            }

            // On a mismatch cmd + "E" is sent and nothing is written; the result of that send does
            // not change the outcome.
            if (calcCRC != recvCRC)
            {
                TransportError = SerialRespError.FrameDataCRCError;
                SerialSend(cmd, CmdError);
                return false;
            }

            // The final cmd + "O" acknowledges the trailer; the file is written only after it, so
            // a failed acknowledgement leaves no file.
            if (!SerialSend(cmd, CmdOK)) return false;
            if (!WriteFile(rxdata.ToString(), filePath, tDataType)) return false;
            rxdata.Clear();
            return true;
        }

        /// <summary>
        /// get Error Code
        /// </summary>
        /// <returns>Transport error code</returns>
        public SerialRespError GetErrorCode()
        {
            return TransportError;
        }
        /// <summary>
        /// set Error Code
        /// </summary>
        public void SetErrorCode(SerialRespError err)
        {
            // Lets callers record errors from their own checks so that GetErrorCode reports them
            // the same way.
            TransportError = err;
        }
        /// <summary>
        /// check ASCII data only
        /// </summary>
        /// <returns>true : OK, false ASCII error</returns>
        private bool CheckASCIIdata(byte[] data)
        {
            // Searches the data for every byte value outside 0x20–0x7E, jumping i from 0x20 to
            // 0x7F to skip the printable range, and fails with InputError on the first value
            // found. Tab, CR and LF lie outside that range, so text with line breaks is rejected.
            // Empty data passes.
            for (int i = 0; i <= 0xff; i++)
            {
                if (i == ASCIIStart) i = ASCIIEnd+1;
                int check = Array.IndexOf(data, Convert.ToByte(i));
                if (check>=0)
                {
                    // Values are searched in ascending order, so check is the first position of
                    // the smallest bad value, not always the first bad byte in the data.
                    Console.WriteLine("wrong ASCII found at: {0} value: {1}", check, i);
                    TransportError = SerialRespError.InputError;
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// write file
        /// For Long data
        /// </summary>
        /// <param name="data">write file contents</param>
        /// <param name="filePath">write file path</param>
        /// <param name="tDataType">write file is binary or ascii?</param>
        private bool WriteFile(string data, string filePath, TypeResp tDataType)
        {
            try
            {
                // Binary text is decoded two hex characters per byte before writing; any failure,
                // including one while decoding, becomes FileIoError. An existing file is
                // overwritten.
                if (tDataType == TypeResp.Binary)
                {
                    byte[] byteData = HexStringToByteArray(data);
                    File.WriteAllBytes(Path.GetFullPath(filePath), byteData);
                }
                else if (tDataType == TypeResp.ASCII)
                {
                    File.WriteAllText(Path.GetFullPath(filePath), data);
                }
                else
                {
                    TransportError = SerialRespError.InputError;
                    return false;
                }
            }
            catch (System.Exception)
            {
                TransportError = SerialRespError.FileIoError;
                return false;
            }
            return true;
        }
        /// <summary>
        /// read file
        /// </summary>
        /// <returns>true : OK, false Read Error</returns>
        private bool ReadFile(string filePath, ref byte[] data)
        {
            try
            {
                // Loads the whole file into memory; any failure, such as a missing file or denied
                // access, becomes FileIoError.
                data = File.ReadAllBytes(Path.GetFullPath(filePath));
            }
            catch (System.Exception)
            {
                TransportError = SerialRespError.FileIoError;
                return false;
            }
            return true;
        }

        /// <summary>
        /// send Long Data Frame  and wait for device O command
        /// </summary>
        /// <param name="cmd">command string(2byte)</param>
        /// <param name="tDataType">send frame data type</param>
        /// <param name="FrameNo">send Frame number</param>
        /// <param name="data">send frame data</param>
        private bool FrameSend(string cmd, TypeResp tDataType, int FrameNo, string data)
        {
            // Only ASCII and Binary have a type letter; any other type returns false without
            // sending anything or setting an error.
            string subcmd = string.Empty;
            bool result = false;
            if (tDataType == TypeResp.Binary)
            {
                subcmd = TypeBinary;
            }
            else if (tDataType == TypeResp.ASCII)
            {
                subcmd = TypeAscII;
            }
            else
            {
                return false;
            }
            result = SerialSend(cmd, CmdLongData + subcmd + FrameNo.ToString("X2") + data);
            if (!result) return false;

            // Each frame must be answered with cmd + "O" within the receive timeout; any other
            // reply fails the transfer.
            result = responseCheck(cmd, CmdResp.OK);
            if (!result) return false;
            return result;
        }
        /// <summary>
        /// send LongData receive command and receive LongData
        /// </summary>
        /// <param name="cmd">command string(2byte)</param>
        /// <param name="subcmd">sub command string(1byte)</param>
        /// <param name="data">receive data</param>
        /// <param name="waitforType">wait for frame type</param>
        /// <param name="waitforFrameNo">wait for frame number</param>
        private bool FrameReceive(string cmd, string subcmd, ref string data, TypeResp waitforType, int waitforFrameNo)
        {
            // data is cleared first, so a failure before a reply is parsed leaves it empty.
            data = string.Empty;
            bool result = false;

            result = SerialSend(cmd, subcmd);
            if (!result) return false;

            // For long data responseCheck has already required at least 3 data characters, so the
            // 2-character frame number below can always be read.
            result = responseCheck(cmd, CmdResp.LongData, waitforType, ref data);
            if (!result) return false;

            // The first two data characters are the frame number in hex; a non-hex value fails as a
            // FormatError.
            int f;
            if (!int.TryParse(data.Substring(0, frameNolen), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out f) || f != waitforFrameNo)
            {
                TransportError = SerialRespError.FormatError;
                return false;
            }
            return result;
        }
        /// <summary>
        /// Turns each pair of hex characters into one byte, e.g. "0A1F" into {0x0A, 0x1F}; letter
        /// case does not matter.
        /// </summary>
        private static byte[] HexStringToByteArray(string hex)
        {
            int NumberChars = hex.Length;
            byte[] bytes = new byte[NumberChars / 2];
            for (int i = 0; i < NumberChars; i += 2)
                bytes[i / 2] = Convert.ToByte(hex.Substring(i, 2), 16);
            return bytes;
        }
        /// <summary>
        /// CRC-16 with polynomial 0x1021, start value 0xFFFF, most significant bit first and no
        /// final XOR (the variant often called CRC-16/CCITT-FALSE); the ASCII bytes of "123456789"
        /// give "29B1" and empty data gives "FFFF". The result is always 4 uppercase hex digits.
        /// </summary>
        private string CalcCRC16(byte[] data)
        {
            UInt16 crc = 0xFFFF;
            int i, j;
            for (i = 0; i < data.Length; i++)
            {
                crc ^= (UInt16)(data[i] << 8);
                for (j = 0; j < 8; j++)
                {
                    if ((crc & 0x8000) > 0)
                    {
                        crc = (UInt16)((crc << 1) ^ 0x1021);  // CRC-CCITT Polynominal(0x1021).
                    }
                    else
                    {
                        crc <<= 1;
                    }
                }
            }
            return crc.ToString("X4");
        }
        /// <summary>
        /// Encodes size bytes from start as two uppercase hex digits each, e.g. {0x0A, 0xFF} as
        /// "0AFF"; HexStringToByteArray reverses it.
        /// </summary>
        private string convertBinToHexAscII(byte[] data, long start, long size)
        {
            StringBuilder sb = new StringBuilder();
            for (long i = start; i < start + size; i++)
            {
                sb.Append(data[i].ToString("X2"));
            }
            return sb.ToString();
        }
        /// <summary>
        /// Polls the port without sleeping until a packet is ready, the port reports an error, or
        /// more than timeout_ms has passed. The body runs at least once, so a packet already
        /// waiting is taken even with a zero timeout, and a packet found in the same pass as an
        /// error wins.
        /// </summary>
        private SerialRespError WaitForResponse(ref string response, int timeout_ms)
        {
            Stopwatch sw = Stopwatch.StartNew();
            var ret = SerialRespError.None;

            do
            {
                if (_spComm.getPacket(ref response))
                {
                    ret = SerialRespError.OK;
                    break;
                }
                else if (_spComm.getSerialError())
                {
                    ret = SerialRespError.SerialPortFunctionError;
                    break;
                }

            } while (sw.ElapsedMilliseconds <= timeout_ms);
            if (ret == SerialRespError.None) ret = SerialRespError.TimeOut;

            sw.Stop();
            return ret;
        }
        /// <summary>
        /// Returns everything after the 4 header characters, which the caller has already
        /// length-checked; for long data the result still starts with the frame number.
        /// </summary>
        private bool getData(string receivedPacket, TypeResp waitforType, ref string data)
        {
            bool ret = false;

            if (waitforType == TypeResp.ASCII || waitforType == TypeResp.Binary)
            {
                data = receivedPacket.Substring(cmdlen + subcmdlen + typelen);
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// Requires header (4), frame number (2) and at least one more character, 7 characters in
        /// all.
        /// </summary>
        private bool chkFrameNo(string receivedPacket)
        {
            if (receivedPacket.Length < (cmdlen + subcmdlen + typelen + frameNolen + 1))
            {
                TransportError = SerialRespError.FormatError;
                return false;
            }
            return true;
        }
        /// <summary>
        /// Requires at least one data character after the 4-character header and a type letter that
        /// matches waitforType. An unknown letter leaves recvType None, which never equals ASCII or
        /// Binary, so it fails as FormatError.
        /// </summary>
        private bool chkData(string receivedPacket, TypeResp waitforType)
        {
            TypeResp recvType = TypeResp.None;
            if (receivedPacket.Length < (cmdlen + subcmdlen + typelen + 1))
            {
                TransportError = SerialRespError.FormatError;
                return false;
            }
            //check sub command
            switch (receivedPacket.Substring(cmdlen + subcmdlen, typelen))
            {
                case TypeAscII:
                    recvType = TypeResp.ASCII;
                    break;
                case TypeBinary:
                    recvType = TypeResp.Binary;
                    break;
                default:
                    TransportError = SerialRespError.FormatError;
                    break;
            }
            if (recvType != waitforType)
            {
                TransportError = SerialRespError.FormatError;
                return false;
            }

            return true;
        }

        /// <summary>
        /// The first two characters must echo the command just sent, e.g. an "HI" request accepts
        /// only replies starting with "HI". The third character maps to CmdResp; an "E" reply
        /// counts as recognised but sets ERR, which responseCheck keeps.
        /// </summary>
        private bool chkResponse(string receivedPacket, string Sendcmd, ref CmdResp retCmd)
        {
            retCmd = CmdResp.None;
            if (receivedPacket.Length < (cmdlen + subcmdlen))
            {
                TransportError = SerialRespError.FormatError;
                return false;
            }

            //check command
            string recvcmd = receivedPacket.Substring(0, cmdlen);
            if (Sendcmd != recvcmd)
            {
                TransportError = SerialRespError.FormatError;
                return false;
            }

            //check sub command
            string recvsubcmd = receivedPacket.Substring(cmdlen, subcmdlen);
            switch (recvsubcmd)
            {
                case CmdCommand:
                    retCmd = CmdResp.Command;
                    break;
                case CmdShortData:
                    retCmd = CmdResp.ShortData;
                    break;
                case CmdLongData:
                    retCmd = CmdResp.LongData;
                    break;
                case CmdOK:
                    retCmd = CmdResp.OK;
                    break;
                case CmdError:
                    retCmd = CmdResp.Error;
                    TransportError = SerialRespError.ERR;
                    break;
                default:
                    TransportError = SerialRespError.FormatError;
                    break;

            }

            if (retCmd != CmdResp.None)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Joins the parts with no separators; the port adds the packet delimiter. Null or empty
        /// data sends only cmd + subcmd.
        /// </summary>
        private bool SerialSend(string sendcmd, string subcmd, string data = null)
        {
            bool ret = false;

            if (string.IsNullOrEmpty(data))
            {
                ret = _spComm.sendPacket(sendcmd + subcmd);
            }
            else
            {
                ret = _spComm.sendPacket(sendcmd + subcmd + data);
            }

            return ret;
        }

        /// <summary>
        /// Used where only an acknowledgement letter is expected and no data is kept.
        /// </summary>
        private bool responseCheck(string sendcmd, CmdResp waitforSubCmd)
        {
            string str = string.Empty;
            return responseCheck(sendcmd, waitforSubCmd, TypeResp.None, ref str);
        }
        private bool responseCheck(string sendcmd, CmdResp waitforSubCmd, TypeResp waitforType, ref string data)
        {
            string response = string.Empty;
            // The wait result replaces any earlier TransportError, so once a reply is awaited an
            // error from a previous step is lost; OK remains only if every later check passes.
            TransportError = SerialRespError.None;

            TransportError = WaitForResponse(ref response, packetReceiveTimeout);

            if (TransportError != SerialRespError.OK)
            {
                return false;
            }

            CmdResp retCmd = CmdResp.None;
            if (!chkResponse(response, sendcmd, ref retCmd))
            {
                return false;
            }

            // A valid but unexpected reply: "E" keeps the ERR set by chkResponse, any other is a
            // FormatError.
            if (retCmd != waitforSubCmd)
            {
                if (retCmd != CmdResp.Error) TransportError = SerialRespError.FormatError;
                return false;
            }

            // Only short- and long-data replies carry data; for long data the frame-number length
            // check comes after extraction, so data can be filled even when that check fails.
            if (waitforSubCmd == CmdResp.ShortData || waitforSubCmd == CmdResp.LongData)
            {
                if (!chkData(response, waitforType))
                {
                    return false;
                }
                if (!getData(response, waitforType, ref data))
                {
                    return false;
                }

                if (waitforSubCmd == CmdResp.LongData)
                {
                    if (!chkFrameNo(response))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// The log calls pass straight through to the port.
        /// </summary>
        public void initCommlog()
        {
            _spComm.initCommlog();
        }
        public void SaveCommLog()
        {
            _spComm.SaveCommLog();
        }
        /// <summary>
        /// Get CommLog
        /// </summary>
        public string GetCommLog()
        {
            return _spComm.GetCommLog();
        }

    }
}
