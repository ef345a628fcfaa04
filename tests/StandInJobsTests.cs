using System;
using System.IO;
using System.Linq;
using System.Text;
using CommandHandler;
using Stubs;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// One test a job of the three handlers, through the real transport against the device stand-in.
    /// </summary>
    public class StandInJobsTests : IDisposable
    {
        internal static readonly SerialPortSettings PortSettings = new SerialPortSettings
        {
            PortName = DeviceStandIn.PortName, BaudRate = 115200, DataBits = 8, packetReceiveTimeout = 1000
        };

        /// <summary>
        /// xUnit builds a new class instance for each test, so every test gets a fresh, randomly
        /// named folder for its log files and read-back targets.
        /// </summary>
        private readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        private DeviceStandIn device;

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        private UserSettingCommandHandler User(string logFolder = null, string version = DeviceStandIn.DefaultFirmwareVersion)
        {
            device = device ?? new DeviceStandIn(logFolder, version);
            var handler = new UserSettingCommandHandler(device);
            Assert.True(handler.setSerialSettings(PortSettings));
            return handler;
        }

        private HWTestCommandHandler HwTest()
        {
            var handler = new HWTestCommandHandler(device = device ?? new DeviceStandIn());
            Assert.True(handler.setSerialSettings(PortSettings));
            return handler;
        }

        private initSettingHandler InitSetting()
        {
            var handler = new initSettingHandler(device = device ?? new DeviceStandIn());
            Assert.True(handler.setSerialSettings(PortSettings));
            return handler;
        }

        private string FileWith(string name, byte[] content)
        {
            string path = Path.Combine(folder, name);
            File.WriteAllBytes(path, content);
            return path;
        }

        private static byte[] Bytes(int count)
        {
            // Gives a fixed byte pattern that wraps modulo 256, so read-backs can be compared byte
            // for byte: i = 0 gives 3, i = 36 gives 255, and i = 37 gives 262 - 256 = 6.
            return Enumerable.Range(0, count).Select(i => (byte)(i * 7 + 3)).ToArray();
        }

        [Fact]
        public void WifiSsidSetThenGet()
        {
            var handler = User();
            string ssid = string.Empty;
            Assert.True(handler.SetWifiSSID("home-net"));
            Assert.True(handler.GetWifiSSID(ref ssid));
            Assert.Equal("home-net", ssid);
        }

        [Fact]
        public void WifiPasswordSetAcceptsEmpty()
        {
            var handler = User();
            Assert.True(handler.SetWifiPassword("secret"));
            Assert.True(handler.SetWifiPassword(string.Empty));
        }

        [Fact]
        public void WifiSecuritySetThenGet()
        {
            var handler = User();
            string security = string.Empty;
            Assert.True(handler.SetWifiSecurity("WPA2"));
            Assert.True(handler.GetWifiSecurity(ref security));
            Assert.Equal("WPA2", security);
        }

        [Fact]
        public void VersionGet()
        {
            string version = string.Empty;
            Assert.True(User(null, "1.5.2").GetEEAVersion(ref version));
            Assert.Equal("1.5.2", version);
        }

        [Fact]
        public void LogListNamesEveryLogOldestFirst()
        {
            // The expected "2,10" shows numeric order, because text order would put "10" before
            // "2". It also shows that a file whose name is not a number is left out.
            FileWith("10", Bytes(5));
            FileWith("2", Bytes(5));
            FileWith("notalog", Bytes(5));
            string list = Path.Combine(folder, "list.txt");
            Assert.True(User(folder).GetLogList(list));
            Assert.Equal("2,10", File.ReadAllText(list));
        }

        [Fact]
        public void LogReadToFileSpanningFrames()
        {
            // The 300-byte log is meant to come back over several frames, and the file written
            // must match it byte for byte.
            byte[] log = Bytes(300);
            FileWith("7", log);
            string target = Path.Combine(folder, "read7");
            Assert.True(User(folder).GetLogFile("7", target));
            Assert.Equal(log, File.ReadAllBytes(target));
        }

        [Fact]
        public void LogDeleteForgetsTheLog()
        {
            FileWith("1", Bytes(5));
            FileWith("2", Bytes(5));
            var handler = User(folder);
            string list = Path.Combine(folder, "list.txt");
            // After "1" is deleted the list holds only "2", and a second delete of the same name
            // is expected to fail with ERR.
            Assert.True(handler.SetDeleteSingleLog("1"));
            Assert.True(handler.GetLogList(list));
            Assert.Equal("2", File.ReadAllText(list));
            Assert.False(handler.SetDeleteSingleLog("1"));
            Assert.Equal(SerialRespError.ERR, handler.GetErrorCode());
            Assert.True(File.Exists(Path.Combine(folder, "1")));
        }

        [Fact]
        public void DebugOutputSetThenGet()
        {
            var handler = User();
            string stat = string.Empty;
            Assert.True(handler.SetDebugOutputStat("1"));
            Assert.True(handler.GetDebugOutputStat(ref stat));
            Assert.Equal("1", stat);
        }

        [Fact]
        public void HwCheckDeviceAndReset()
        {
            var handler = HwTest();
            Assert.True(handler.CheckDevice());
            Assert.True(handler.DeviceReset());
        }

        [Fact]
        public void HwHandlersOnTwoPortsStayApart()
        {
            var first = HwTest();
            var second = new HWTestCommandHandler(new DeviceStandIn { FlashSize = "8388608" });
            Assert.True(second.setSerialSettings(PortSettings));
            string flashSize = string.Empty;
            Assert.True(first.SPIFlashReadSize(ref flashSize));
            Assert.Equal(device.FlashSize, flashSize);
        }

        [Fact]
        public void HwEsp32FirmwareUpdateMode()
        {
            Assert.True(HwTest().ESP32FWUpdateMode());
        }

        [Fact]
        public void HwEsp32FirmwareVersionRead()
        {
            string version = string.Empty;
            Assert.True(HwTest().ESP32FWVersionRead(ref version));
            Assert.Equal(device.Esp32Version, version);
        }

        [Fact]
        public void HwEsp32WifiTestConnectsOnlyToTheStoredSsid()
        {
            Assert.True(User().SetWifiSSID("home-net"));
            var handler = HwTest();
            string apInfo = string.Empty;
            Assert.True(handler.ESP32WifiTest("home-net", ref apInfo));
            Assert.StartsWith("home-net", apInfo);
            // Any other SSID is expected to fail with ERR.
            Assert.False(handler.ESP32WifiTest("other-net", ref apInfo));
            Assert.Equal(SerialRespError.ERR, handler.GetErrorCode());
        }

        [Fact]
        public void HwGroveAdcRead()
        {
            var handler = HwTest();
            string mV = string.Empty;
            // The expected value is keyed by port and channel written together, so port 2 channel
            // 1 reads entry "21". Port 3 is expected to fail.
            Assert.True(handler.GrovePortADCRead(2, 1, ref mV));
            Assert.Equal(device.AdcMilliVolts["21"], mV);
            Assert.False(handler.GrovePortADCRead(3, 1, ref mV));
        }

        [Fact]
        public void HwGroveI2CRead()
        {
            string id = string.Empty;
            Assert.True(HwTest().GrovePortI2CRead(1, ref id));
            Assert.Equal("28", id);
        }

        [Fact]
        public void HwSpiFlashReadSize()
        {
            string size = string.Empty;
            Assert.True(HwTest().SPIFlashReadSize(ref size));
            Assert.Equal(device.FlashSize, size);
        }

        [Fact]
        public void HwLedToggle()
        {
            var handler = HwTest();
            Assert.True(handler.LedRedToggle(true));
            Assert.True(handler.LedRedToggle(false));
        }

        [Fact]
        public void HwUserSwitchPollingAndInterrupt()
        {
            var handler = HwTest();
            string polled = string.Empty, interrupt = string.Empty;
            Assert.True(handler.UserSwitchRead(ref polled));
            Assert.True(handler.UserSwitchReadInt(ref interrupt));
            Assert.Equal(device.UserSwitch, polled);
            Assert.Equal(device.UserSwitch, interrupt);
        }

        [Fact]
        public void LicenseKeySetThenGet()
        {
            var handler = InitSetting();
            string target = Path.Combine(folder, "key-read");
            // SetLicenseKey takes a file path, and the key read back is written to a separate
            // target file.
            Assert.True(handler.SetLicenseKey(FileWith("key", Encoding.ASCII.GetBytes("ABCD-1234-EFGH"))));
            Assert.True(handler.GetLicenseKey(target));
            Assert.Equal("ABCD-1234-EFGH", File.ReadAllText(target));
        }

        [Fact]
        public void HwInfoSetThenGet()
        {
            var handler = InitSetting();
            string info = string.Empty;
            // Nineteen digits are accepted here, while TransportRulesTests expects eighteen
            // digits, or a letter among them, to be refused before sending.
            Assert.True(handler.SetHwInfo("1234567890123456789"));
            Assert.True(handler.GetHwInfo(ref info));
            Assert.Equal("1234567890123456789", info);
        }

        [Fact]
        public void DeviceBundleSet()
        {
            Assert.True(InitSetting().SetDeviceBundle(FileWith("bundle", Bytes(500))));
        }

        [Fact]
        public void FlowDefinitionSetThenGet()
        {
            var handler = InitSetting();
            byte[] flow = Bytes(1000);
            string target = Path.Combine(folder, "flow-read");
            Assert.True(handler.SetFlowDefinition(FileWith("flow", flow)));
            Assert.True(handler.GetFlowDefinition(target));
            Assert.Equal(flow, File.ReadAllBytes(target));
        }

        [Fact]
        public void JsCodeSetThenGetWrapsFrameNumbers()
        {
            var handler = InitSetting();
            // more than 254 frames of 124 bytes
            byte[] js = Enumerable.Range(0, 40000).Select(i => (byte)('a' + i % 26)).ToArray();
            string target = Path.Combine(folder, "js-read");
            // 40000 bytes at 124 per frame make 322 full frames and one of 72 bytes, 323 in all,
            // so the frame number has to wrap on both send and read.
            Assert.True(handler.SetJScode(FileWith("code.js", js)));
            Assert.True(handler.GetJScode(target));
            Assert.Equal(js, File.ReadAllBytes(target));
        }

        [Fact]
        public void DeleteAllSettingsClearsThem()
        {
            var handler = InitSetting();
            string info = string.Empty;
            Assert.True(handler.SetHwInfo("1234567890123456789"));
            // After delete-all, reading the hardware info set just before is expected to fail.
            Assert.True(handler.SetDeleteAllSettings());
            Assert.False(handler.GetHwInfo(ref info));
        }
    }
}
