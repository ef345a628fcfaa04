using System;
using System.IO.Ports;

namespace CommandHandler
{
    //Wifi Setting Interface
    public class UserSettingCommandHandler
    {
        /// <summary>
        /// Each handler has its own transport, so handlers on different ports stay apart.
        /// </summary>
        internal SerialDataTransport _spTransport;

        //User Setting Command from Master
        internal const string cmdEnterSettingMode = "ET";   //device mode to setting command
        /// <summary>
        /// Leaving setting mode resets the device, which is how changed settings take effect.
        /// </summary>
        internal const string cmdExitSettingMode = "FN";    //device mode to normal working

        /// <summary>
        /// The same two-letter code serves both get and set; the handler methods choose by calling
        /// the receive or send path.
        /// </summary>
        internal const string cmdWifi_SSID = "SS";          //get or set wifi ssid
        /// <summary>
        /// The password code has only a set path here; no getter sends it.
        /// </summary>
        internal const string cmdWifi_Password = "WP";      //set wifi password
        internal const string cmdWifi_Security = "SE";      //get or set wifi security

        /// <summary>
        /// Each command is a two-character ASCII code sent as the head of the packet.
        /// </summary>
        internal const string cmdEEA_Version = "VI";        //get version on EEPROM

        internal const string cmdLogList = "LL";            //get log file list
        internal const string cmdLogRead = "LR";            //get log file
        internal const string cmdLogDelete = "LD";          //delete log file

        internal const string cmdDebugOutput = "DO";        //set debug info output on serial port 

        /// <summary>
        /// UserSettingCommandHandler initializer 
        /// </summary>
        /// <param name="serialPort">ISerialPort setting</param>
        /// <example>
        /// Example: using SerialPort Wrapping Interface Class
        /// SerialPortComm _port = new SerialPortComm(new SerialPort());
        /// UserSettingCommandHandler _handler = new UserSettingCommandHandler(_port);
        /// </example>
        public UserSettingCommandHandler(ISerialPort serialPort)
        {
            _spTransport = new SerialDataTransport(serialPort);
        }

        /// <summary>
        /// detect serial port current connected on PC
        /// </summary>
        /// <returns>connected COM Port names collection</returns>
        public string[] GetSerialPorts()
        {
            return _spTransport.GetSerialPorts();
        }

        /// <summary>
        /// serial port setting with serial port setting struct
        /// </summary>
        /// <param name="_serialSet">serial port setting struct parameter</param>
        /// <returns>serial port setting fail or success status</returns>
        public bool setSerialSettings(SerialPortSettings _serialSet)
        {
            return _spTransport.SetSerialPortParameters(_serialSet);
        }

        /// <summary>
        /// open serial port and register event
        /// </summary>
        /// <param name="enable">open serial port</param>
        /// <param name="DataReceivedEvent">register receive event</param>
        /// <returns>serial port open fail or success status</returns>
        public bool serialPortOpenForTerminal(bool enable, Action<object, SerialDataReceivedEventArgs> DataReceivedEvent)
        {
            return _spTransport.serialPortOpen(enable, DataReceivedEvent);
        }

        /// <summary>
        /// Device Setting Check and Serial Communication Check
        /// </summary>
        /// <returns>device setting mode activation status</returns>
        public bool CheckDevice()
        {
            // Entering setting mode doubles as the link check: a true result means the device
            // answered this command.
            return _spTransport.SendCmd(cmdEnterSettingMode);
        }

        /// <summary>
        /// Device Reset for apply any setting value
        /// when you want any setting value apply, you must reset device
        /// and some setting is reset automatically by device
        /// </summary>
        /// <returns>device reset success or fail</returns>
        public bool DeviceReset()
        {
            // Sending the exit code is what applies pending settings, so call this after the Set
            // methods.
            return _spTransport.SendCmd(cmdExitSettingMode);
        }

        /// <summary>
        /// Get EP32 Wifi SSID
        /// </summary>
        /// <param name="ssid">out parameter, wifi ssid</param>
        /// <returns>command fail or success status</returns>
        public bool GetWifiSSID(ref string ssid)
        {
            return _spTransport.ShortDataReceive(cmdWifi_SSID, ref ssid);
        }

        /// <summary>
        /// Get Wifi Security Type
        /// </summary>
        /// <param name="security">out parameter, wifi security type</param>
        /// <returns>command fail or success status</returns>
        public bool GetWifiSecurity(ref string security)
        {
            return _spTransport.ShortDataReceive(cmdWifi_Security, ref security);
        }

        /// <summary>
        /// Get EEPROM Version
        /// </summary>
        /// <param name="version">out parameter, eeprom version</param>
        /// <returns>command fail or success status</returns>
        public bool GetEEAVersion(ref string version)
        {
            return _spTransport.ShortDataReceive(cmdEEA_Version, ref version);
        }

        /// <summary>
        /// Get Log File List
        /// </summary>
        /// <param name="filePath">file save path</param>
        /// <returns>command fail or success status</returns>
        public bool GetLogList(string filePath)
        {
            // The list comes back as ASCII text and is written to filePath; no file name is sent,
            // hence null.
            return _spTransport.LongFileReceive(cmdLogList, filePath, TypeResp.ASCII, null);
        }

        /// <summary>
        /// Get Log File
        /// </summary>
        /// <param name="readFileName">read file name</param>
        /// <param name="filePath">file save path</param>
        /// <returns>command fail or success status</returns>
        public bool GetLogFile(string readFileName, string filePath)
        {
            // Log contents are taken as binary so bytes are written unchanged; readFileName names
            // the file on the device.
            return _spTransport.LongFileReceive(cmdLogRead, filePath, TypeResp.Binary, readFileName);
        }

        /// <summary>
        /// Get Debug Output Status
        /// </summary>
        /// <param name="stat">out parameter, debug output status (0 : disable, 1 : enable)</param>
        /// <returns>command fail or success status</returns>
        public bool GetDebugOutputStat(ref string stat)
        {
            return _spTransport.ShortDataReceive(cmdDebugOutput, ref stat);
        }

        /// <summary>
        /// Set Wifi SSID
        /// </summary>
        /// <param name="ssid">wifi ssid</param>
        /// <returns>command fail or success status</returns>
        public bool SetWifiSSID(string ssid)
        {
            // The third argument differs from SetWifiPassword, which passes false; keep the
            // pairing when adding new setters.
            return _spTransport.ShortDataSend(cmdWifi_SSID, ssid, true);
        }

        /// <summary>
        /// Set Wifi Password
        /// </summary>
        /// <param name="password">wifi password</param>
        /// <returns>command fail or success status</returns>
        public bool SetWifiPassword(string password)
        {
            // Unlike the other setters this passes false as the third argument.
            return _spTransport.ShortDataSend(cmdWifi_Password, password, false);
        }

        /// <summary>
        /// Set Wifi Security
        /// </summary>
        /// <param name="security">wifi security type</param>
        /// <returns>command fail or success status</returns>
        public bool SetWifiSecurity(string security)
        {
            return _spTransport.ShortDataSend(cmdWifi_Security, security, true);
        }

        /// <summary>
        /// Delete Single Log File
        /// </summary>
        /// <param name="fileName">log file name</param>
        /// <returns>command fail or success status</returns>
        public bool SetDeleteSingleLog(string fileName)
        {
            return _spTransport.ShortDataSend(cmdLogDelete, fileName, true);
        }
        
        /// <summary>
        /// Set Debug Output Status
        /// </summary>
        /// <param name="stat">debug output status (0 : disable, 1 : enable)</param>
        /// <returns>command fail or success status</returns>
        public bool SetDebugOutputStat(string stat)
        {
            // The value is passed as text, so the caller must give "0" or "1" as documented above.
            return _spTransport.ShortDataSend(cmdDebugOutput, stat, true);
        }

        /// <summary>
        /// Get Error Code
        /// Info : this function will be deprecated
        /// </summary>
        /// <returns>previous error code</returns>
        public SerialRespError GetErrorCode()
        {
            // Returns the error recorded by this handler's transport from the last command.
            return _spTransport.GetErrorCode();
        }

        /// <summary>
        /// Initializing communication log memory for save
        /// </summary>
        public void initCommlog() 
        {
            // Call this before commands whose traffic should be captured, then SaveCommLog or
            // GetCommLog afterwards.
            _spTransport.initCommlog();
        }

        /// <summary>
        /// Save communication log in memory
        /// </summary>
        public void SaveCommLog()
        {
            _spTransport.SaveCommLog();
        }

        /// <summary>
        /// Get communication log in memory
        /// </summary>
        /// <returns>string data, communication log file string string</returns>
        public string GetCommLog()
        {
            return _spTransport.GetCommLog();
        }
    }
}
