using System;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;

namespace sbbv2_setting_tool
{
    public partial class frmSerialTerminal : Form
    {
        private const string TerminalLogFileExtension = "txt";

        public frmSerialTerminal()
        {
            InitializeComponent();
            Text = Properties.strings.frmSerialTerminal_title;
        }

        private void frmSerialTerminal_Load(object sender, EventArgs e)
        {
            btnSerialPortOn.Text = Properties.strings.frmSerialTerminal_gui_btnSerialPortOn;
            btnSerialPortOff.Text = Properties.strings.frmSerialTerminal_gui_btnSerialPortOff;
            btnClearTerminal.Text = Properties.strings.frmSerialTerminal_gui_btnClearTerminal;
            btnSaveTerminalLog.Text = Properties.strings.frmSerialTerminal_gui_btnSaveTerminalLog;
            txtboxTerminal.Text = string.Empty;
            SerialPortOpen(true);
        }

        private void frmSerialTerminal_FormClosing(object sender, FormClosingEventArgs e)
        {
            SerialPortOpen(false);
        }

        private void btnSerialPortOn_Click(object sender, EventArgs e)
        {
            SerialPortOpen(true);
        }

        private void btnSerialPortOff_Click(object sender, EventArgs e)
        {
            SerialPortOpen(false);
        }

        private void btnClearTerminal_Click(object sender, EventArgs e)
        {
            txtboxTerminal.Clear();
        }

        private void btnSaveTerminalLog_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                sfd.Title = Properties.strings.frmSerialTerminal_gui_SaveDialogTitle;
                sfd.DefaultExt = TerminalLogFileExtension;
                sfd.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
                sfd.FileName = DateTime.Now.ToString("yyyyMMddHHmmss") + "." + TerminalLogFileExtension;
                if (sfd.ShowDialog(this) == DialogResult.OK && !string.IsNullOrWhiteSpace(sfd.FileName))
                {
                    File.WriteAllText(sfd.FileName, txtboxTerminal.Text);
                }
            }
        }

        /// <summary>
        /// Opens the port with the receive handler, or closes it; only the button that applies stays enabled.
        /// </summary>
        private void SerialPortOpen(bool enable)
        {
            bool opened = enable;
            if (enable)
            {
                if (!frmMain.ser.serialPortOpenForTerminal(true, DataReceived))
                {
                    opened = false;
                    MessageBox.Show(this, frmMain.GetSerialErrorMsg(), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                frmMain.ser.serialPortOpenForTerminal(false, null);
            }
            btnSerialPortOn.Enabled = !opened;
            btnSerialPortOff.Enabled = opened;
        }

        /// <summary>
        /// Runs on the port's thread; the sender is the port that raised the event.
        /// </summary>
        private void DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            string text = ((dynamic)sender).ReadExisting();
            BeginInvoke((MethodInvoker)(() => txtboxTerminal.AppendText(text)));
        }
    }
}
