/*
 * Maps device setting operations to two-letter commands and hands each to this handler's own
 * SerialDataTransport, which opens the port, runs one exchange and closes it. Setters check file
 * size, and for some content printable ASCII, before anything is sent; getters save received data
 * to files or return it through a ref string. With SerialPortComm as the port, GetSerialPorts must
 * find a port and setSerialSettings must succeed before any other call can open it. After a false
 * return, GetErrorCode gives the reason.
 */
namespace CommandHandler
{
    public class initSettingHandler
    {
        /// <summary>
        /// Each handler has its own transport, so handlers on different ports stay apart.
        /// </summary>
        internal SerialDataTransport _spTransport;
        #region setting command define
        //---------------------------------------------------------------------
        #region command
        internal const string cmdEnterSettingMode = "ET";  //EnTer
        internal const string cmdExitSettingMode = "FN";   //final

        internal const string cmdDeviceBundle = "FB";      //Flash:Bundle
        internal const string cmdLicenseKey = "FL";        //FlashLicense
        internal const string cmdFlowDefinition = "FD";    //FlashDefinition
        internal const string cmdJScode = "JS";            //JScode
        internal const string cmdHwInfo = "HI";            //Hardware information
        internal const string cmdDeleteAllSettings = "FF"; //Flash Format

        internal const string cmdEEA_Version = "VI"; //version information
        #endregion
        //---------------------------------------------------------------------
        internal const int MaxLicenseKeySize = 50;              //(Fixed 50bytes)
        /// <summary>
        /// Limits are file sizes in bytes, checked before sending; binary content doubles on the
        /// wire, so 10240 bytes of flow definition travel as 20480 hex characters in 83 frames.
        /// </summary>
        internal const int MaxFlowDefinitionSize = 10240;       //Flash area 20k/2
        internal const int MaxJScodeSize = 51200;               //Flash area 100k/2
        internal const int MaxDeviceBundleSize = 1024*16;

        /// <summary>
        /// SetHwInfo requires exactly this many characters.
        /// </summary>
        internal const int HwInfoLen = 19;                      //(Fixed)
        #endregion

        public initSettingHandler(ISerialPort serialPort)
        {
            _spTransport = new SerialDataTransport(serialPort);
        }
        /// <returns>COM port list</returns>
        public string[] GetSerialPorts()
        {
            return _spTransport.GetSerialPorts();
        }
        /// <param name="_serialSet">serial port parameters</param>
        public bool setSerialSettings(SerialPortSettings _serialSet)
        {
            return _spTransport.SetSerialPortParameters(_serialSet);
        }
        /// <param name="filePath">Licence key file</param>
        public bool GetLicenseKey(string filePath)
        {
            // The license key comes back in one short-data reply and is saved as text.
            return _spTransport.ShortDataReceiveFile(cmdLicenseKey, filePath);
        }

        /// <summary>
        /// Get FlowDefinition 
        /// </summary>
        /// <param name="filePath">FlowDefinition file</param>
        public bool GetFlowDefinition(string filePath)
        {
            // Flow definition and JS code come back as binary long data, decoded from hex and
            // saved as raw bytes.
            return _spTransport.LongFileReceive(cmdFlowDefinition, filePath, TypeResp.Binary);
        }
        /// <summary>
        /// Get JS code 
        /// </summary>
        /// <param name="filePath">JS file</param>
        public bool GetJScode(string filePath)
        {
            return _spTransport.LongFileReceive(cmdJScode, filePath, TypeResp.Binary);
        }
        /// <param name="info">hardware informations</param>
        public bool GetHwInfo(ref string info)
        {
            return _spTransport.ShortDataReceive(cmdHwInfo, ref info);
        }

        public bool GetEEAVersion(ref string version)
        {
            return _spTransport.ShortDataReceive(cmdEEA_Version, ref version);
        }

        public bool CheckDevice()
        {
            // Sends "ET" and succeeds only if the device answers "ETO" within the timeout.
            return _spTransport.SendCmd(cmdEnterSettingMode);
        }
        public bool DeviceReset()
        {
            // "FN" goes out the same way; success means the device acknowledged it.
            return _spTransport.SendCmd(cmdExitSettingMode);
        }
        /// <param name="filePath">Device bundle file(include device setting items)</param>
        public bool SetDeviceBundle(string filePath)
        {
            // The bundle may be up to 16384 bytes of any values, since it is sent hex-encoded.
            if (!_spTransport.CheckFileSizeAndASCII(filePath, MaxDeviceBundleSize, false)) return false;
            return _spTransport.LongFileSend(cmdDeviceBundle, filePath, TypeResp.Binary);
        }
        public bool SetLicenseKey(string filePath)
        {
            // Up to 50 printable ASCII bytes; ShortDataSendFile repeats the ASCII check before
            // sending.
            if (!_spTransport.CheckFileSizeAndASCII(filePath, MaxLicenseKeySize, true)) return false;
            return _spTransport.ShortDataSendFile(cmdLicenseKey, filePath);
        }
        public bool SetFlowDefinition(string filePath)
        {
            if (!_spTransport.CheckFileSizeAndASCII(filePath, MaxFlowDefinitionSize, false)) return false;
            return _spTransport.LongFileSend(cmdFlowDefinition, filePath, TypeResp.Binary);
        }
        public bool SetJScode(string filePath)
        {
            // JS code must be printable ASCII, so tabs and line breaks fail the check, yet it
            // still goes out as hex-encoded binary frames, up to 51200 bytes.
            if (!_spTransport.CheckFileSizeAndASCII(filePath, MaxJScodeSize, true)) return false;
            return _spTransport.LongFileSend(cmdJScode, filePath, TypeResp.Binary);
        }
        public bool SetHwInfo(string info)
        {
            bool converterror;
            long longstring;
            // long.TryParse accepts only values that fit a long, so 19 digits above
            // 9223372036854775807 fail; its default style also lets a leading sign through, e.g.
            // "-" followed by 18 digits.
            converterror = !long.TryParse(info, out longstring);
            //check hw infomation size and data string
            if ((info.Length != HwInfoLen) || converterror)
            {
                // Input errors found here are stored in the transport so that GetErrorCode reports
                // them like transport errors.
                _spTransport.SetErrorCode(SerialRespError.InputError);
                return false;
            }

            return _spTransport.ShortDataSend(cmdHwInfo, info, true);
        }
        public bool SetDeleteAllSettings()
        {
            // Sends "FF" and expects "FFO".
            return _spTransport.SendCmd(cmdDeleteAllSettings);
        }
        /// <summary>
        /// get error code
        /// </summary>
        /// <returns>Serial port transport error</returns>
        public SerialRespError GetErrorCode()
        {
            return _spTransport.GetErrorCode();
        }
        public void initCommlog()
        {
            _spTransport.initCommlog();
        }
        public void SaveCommLog()
        {
            _spTransport.SaveCommLog();
        }
        /// <summary>
        /// Get CommLog
        /// </summary>
        public string GetCommLog()
        {
            return _spTransport.GetCommLog();
        }
    }
}
