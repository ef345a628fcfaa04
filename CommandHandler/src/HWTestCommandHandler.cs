using System;

namespace CommandHandler
{
    //Hardware Test Interface
    public class HWTestCommandHandler
    {
        /// <summary>
        /// Each handler has its own transport, so handlers on different ports stay apart.
        /// </summary>
        internal SerialDataTransport _spTransport;

        internal const string cmdEnterSettingMode = "ET";   //device mode to setting command
        internal const string cmdExitSettingMode = "FN";    //device mode to normal working

        /// <summary>
        /// The codes are numbered out of order with their listing; match them by value, not by
        /// position.
        /// </summary>
        internal const string cmdESP32FWUpdateMode = "T0";  //esp32 fw update mode
        internal const string cmdESP32FWVersionRead = "T1"; //esp32 fw version info read

        internal const string cmdESP32WifiTest = "T7";      //esp32 wi-fi connect test

        internal const string cmdGroveADCRead = "T6";       //grove port adc value read command (2port)
        internal const string cmdGroveI2CRead = "T5";       //grove port i2c test(pressure sensor)

        internal const string cmdSPIFlashInit = "T2";       //spi flash size read
        internal const string cmdLedRedToggle = "T3";       //led on/off 
        internal const string cmdUserSwitchRead = "T4";     //user switch value read
        
        /// <summary>
        /// HWTestCommandHandler initializer 
        /// </summary>
        /// <param name="serialPort">serial port setting</param>
        /// <example>
        /// Example: using SerialPort Wrapping Interface Class
        /// SerialPortComm _port = new SerialPortComm(new SerialPort());
        /// HWTestCommandHandler _handler = new HWTestCommandHandler(_port);
        /// </example>
        public HWTestCommandHandler(ISerialPort serialPort)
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
        /// Device Setting Check and Serial Communication Check
        /// </summary>
        /// <returns>device setting mode activation status</returns>
        public bool CheckDevice()
        {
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
            return _spTransport.SendCmd(cmdExitSettingMode);
        }

        /// <summary>
        /// Device Mode from Setting Mode to ESP32 FW Upgrade Mode
        /// </summary>
        /// <returns>device mode change success or fail</returns>
        public bool ESP32FWUpdateMode()
        {
            // Per the summary above, the device should already be in setting mode when this is
            // sent.
            return _spTransport.SendCmd(cmdESP32FWUpdateMode);
        }

        /// <summary>
        /// Get ESP32 FW Version
        /// </summary>
        /// <param name="version">out parameter, esp32 fw version</param>
        /// <returns>command fail or success status</returns>
        public bool ESP32FWVersionRead(ref string version)
        {
            return _spTransport.ShortDataReceive(cmdESP32FWVersionRead, ref version);
        }

        /// <summary>
        /// ESP32 Wifi Connect Test
        /// </summary>
        /// <param name="SSID">target wi-fi ssid for connect</param>
        /// <param name="APinfo">out parameter, ap info return value</param>
        /// <returns>command fail or success status</returns>
        public bool ESP32WifiTest(string SSID, ref string APinfo)
        {
            return _spTransport.ShortDataSendAndReceive(cmdESP32WifiTest, SSID, ref APinfo);
        }

        /// <summary>
        /// Grove Port ADC Value Read (2 Port and 2 Pin Available)
        /// </summary>
        /// <param name="port">port select (2 port available)</param>
        /// <param name="pin">adc pin select (1: adc(+), 2: adc(-))</param>
        /// <param name="adcmV">out parameter, adc value (mV)</param>
        /// <returns>command fail or success status</returns>
        public bool GrovePortADCRead(int port, int pin, ref string adcmV)
        {
            // Port and pin are joined as digits with no separator, e.g. port 1 and pin 2 send
            // "12"; values of 10 or more would give an ambiguous payload.
            return _spTransport.ShortDataSendAndReceive(cmdGroveADCRead, port.ToString() + pin.ToString(), ref adcmV);
        }

        /// <summary>
        /// Grove Port I2C Test (Pressure Sensor - Slave Address Fix(0x28)
        /// </summary>
        /// <param name="port">port select (2 port available)</param>
        /// <param name="ID">out parameter, fixed slave id(0x28)</param>
        /// <returns>command fail or success status</returns>
        public bool GrovePortI2CRead(int port, ref string ID)
        {
            // Only the port number is sent; the slave address is fixed on the device side.
            return _spTransport.ShortDataSendAndReceive(cmdGroveI2CRead, port.ToString(), ref ID);
        }

        /// <summary>
        /// Read SPI Flash Capacity
        /// </summary>
        /// <param name="flashSize">out parameter, flash memory capacity</param>
        /// <returns>command fail or success status</returns>
        public bool SPIFlashReadSize(ref string flashSize)
        {
            // The method name says read size while the code constant says init; both refer to
            // command T2.
            return _spTransport.ShortDataReceive(cmdSPIFlashInit, ref flashSize);
        }

        /// <summary>
        /// Toggle Indicator LED
        /// </summary>
        /// <param name="toggle">set led on false = off, true = on</param>
        /// <returns>command fail or success status</returns>
        public bool LedRedToggle(bool toggle)
        {
            // Convert.ToInt16 maps true to 1 and false to 0, so the payload is "1" or "0".
            return _spTransport.ShortDataSend(cmdLedRedToggle, Convert.ToInt16(toggle).ToString(), true);
        }

        /// <summary>
        /// Read User Switch Value (Test Case 1 : Interrupt Detection)
        /// </summary>
        /// <param name="toggle">out parameter, user switch value(polling)</param>
        /// <returns>command fail or success status</returns>
        public bool UserSwitchRead(ref string toggle)
        {
            // Payload "1" selects the polling test case; "2" in UserSwitchReadInt selects the
            // interrupt case.
            return _spTransport.ShortDataSendAndReceive(cmdUserSwitchRead, "1", ref toggle);
        }

        /// <summary>
        /// Read User Switch Value (Test Case 2 : Interrupt Detection)
        /// </summary>
        /// <param name="toggle">out parameter, user switch value(interrupt)</param>
        /// <returns>command fail or success status</returns>
        public bool UserSwitchReadInt(ref string toggle)
        {
            return _spTransport.ShortDataSendAndReceive(cmdUserSwitchRead, "2", ref toggle);
        }

        /// <summary>
        /// Get Error Code
        /// Info : this function will be deprecated
        /// </summary>
        /// <returns>previous error code</returns>
        public SerialRespError GetErrorCode()
        {
            return _spTransport.GetErrorCode();
        }

        /// <summary>
        /// Initializing communication log memory for save
        /// </summary>
        public void initCommlog()
        {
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
