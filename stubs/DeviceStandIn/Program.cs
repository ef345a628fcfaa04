// Start of the setting tool with the device stand-in in place of the board on a serial port.
using System;
using System.Linq;
using System.Windows.Forms;
using CommandHandler;
using sbbv2_setting_tool;

namespace Stubs
{
    static class Program
    {
        /// <summary>
        /// DeviceStandIn.exe [logFolder] [firmwareVersion]
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            DeviceStandIn standIn = args.Length > 1 ? new DeviceStandIn(args[0], args[1]) : new DeviceStandIn(args.FirstOrDefault());
            frmMain.ser = new UserSettingCommandHandler(standIn);

            Application.EnableVisualStyles();
            Application.Run(new frmMain());
        }
    }
}
