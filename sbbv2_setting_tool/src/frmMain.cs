/*
 * Main settings window that talks to a device over a serial port through the shared static `ser`
 * handler. Each device button first checks that a port exists and applies the serial settings,
 * then disables the controls and starts `SetGetSetting` without waiting for it. `SetGetSetting`
 * runs the device calls on worker tasks and applies results to the controls. It turns the outcome
 * into a single message box and enables the controls again. Log reading and deleting first check
 * the device firmware version against a minimum. They then fetch the device's log list and process
 * it file by file behind a wait dialog.
 */
using System;
using System.Windows.Forms;
using CommandHandler;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using sbbv2_setting_tool.Properties;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Drawing;

namespace sbbv2_setting_tool
{
    public partial class frmMain : Form
    {

        /// <summary>
        /// Static, so every frmMain instance and the static `GetSerialErrorMsg` share this adapter,
        /// built around a new `SerialPort`, and the handler built on it below.
        /// </summary>
        public static CommandHandler.SerialPortComm portAdapter = new CommandHandler.SerialPortComm(new SerialPort());
        /// <summary>
        /// All device calls in this form go through this handler. `GetSerialErrorMsg` reads its
        /// error code after a call has failed.
        /// </summary>
        public static CommandHandler.UserSettingCommandHandler ser = new CommandHandler.UserSettingCommandHandler(portAdapter);

        /// <summary>
        /// Derived from the two radio buttons by `getSetRWStat`. `None` covers the case where
        /// neither or both are checked.
        /// </summary>
        private enum SetRw
        {
            None,
            Write,
            Read
        }

        /// <summary>
        /// Chooses which branch of `SetGetSetting` runs. `Wifi` and `DebugOutput` use the `SetRw`
        /// value to choose between reading and writing.
        /// </summary>
        private enum SetAction
        {
            Wifi,
            Version,
            ReadLogs,
            DeleteLogs,
            DebugOutput
        }

        /// <summary>
        /// Copied into `SerialPortSettings.packetReceiveTimeout` each time `setSerialSettings`
        /// runs.
        /// </summary>
        private const int packetReceiveTimeout = 3000;

        // UART_CFG_BAUD_RATE 115200 (arduino uno r3 board)
        private const int DefaultBaudRate = 115200;

        // シリアル通信のログ取得 OnOff
        private const bool SerialLogOutput = false;

        /// <summary>
        /// Checked against `string.Length` in `btnWifi_Click`, so it counts UTF-16 characters, not
        /// encoded bytes.
        /// </summary>
        private const int MaxSSIDlength = 32;
        private const int MaxPasslength = 64;

        // Log機能の開始バージョン
        private const string LogFeatureEEAVersion = "1.4.0";

        // log保存folder
        private const string LogFolderName = "DeviceLogs";

        // デバッグ出力の開始バージョン
        private const string DebugOutputFeatureEEAVersion = "1.4.0";

        /// <summary>
        /// Builds the form, localizes the title, hooks the close confirmation, and locks the window
        /// size.
        /// </summary>
        public frmMain()
        {
            InitializeComponent();

            // Generated resource classes look strings up by `CurrentUICulture`. Setting it before
            // `frmMain_Load` makes every label text follow the user's regional culture.
            Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.CurrentCulture;

            FileVersionInfo info = FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location);
            this.Text = Properties.strings.AppName + " ver: " + string.Format("{0}.{1}.{2}", info.ProductMajorPart, info.ProductMinorPart, info.ProductBuildPart);

            this.FormClosing += new FormClosingEventHandler(this.frmMain_FormClosing);

            //画面表示位置を中央
            this.CenterToScreen();

            //画面サイズ固定
            this.MaximumSize = this.Size;
            // Setting `MaximumSize` and `MinimumSize` to the same current `Size` stops the user
            // from resizing the window.
            this.MinimumSize = this.Size;
        }

        /// <summary>
        /// Fills every control text from the localized resources, picks Read mode, then lists the
        /// serial ports.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            btnAbout.Text = Properties.strings.frmMain_gui_btnAbout;
            radioRead.Text = Properties.strings.frmMain_gui_radioRead;
            radioWrite.Text = Properties.strings.frmMain_gui_radioWrite;
            grpboxWifiSettings.Text = Properties.strings.frmMain_gui_grpboxWifiSettings;
            grpBoxTerminal.Text = Properties.strings.frmMain_gui_grpBoxTerminal;
            lblPort.Text = Properties.strings.frmMain_gui_lblPort;
            lblRWmode.Text = Properties.strings.frmMain_gui_lblRWmode;
            lblWifissid.Text = Properties.strings.frmMain_gui_lblWifissid;
            lblWifipassword.Text = Properties.strings.frmMain_gui_lblWifipassword;
            lblWifisecurity.Text = Properties.strings.frmMain_gui_lblWifisecurity;
            grpBoxVersion.Text = Properties.strings.frmMain_gui_grpBoxVersion;
            btnEEAVersionRead.Text = Properties.strings.frmMain_gui_btnEEAVersionRead;
            lblEEAVersion.Text = Properties.strings.frmMain_gui_lblEEAVersion;
            grpBoxDeviceLog.Text = Properties.strings.frmMain_gui_grpBoxDeviceLog;
            btnReadAllDeviceLog.Text = Properties.strings.frmMain_gui_btnReadAllDeviceLog;
            btnDeleteAllDeviceLog.Text = Properties.strings.frmMain_gui_btnDeleteAllDeviceLog;
            lblAllLog.Text = Properties.strings.frmMain_gui_lblAllLog;
            lblLogViewer.Text = Properties.strings.frmMain_gui_lblLogViewer;
            btnLogViewer.Text = Properties.strings.frmMain_gui_btnLogViewer;
            btnTerminalViewer.Text = Properties.strings.frmMain_gui_btnTerminalViewer;
            lblTerminal.Text = Properties.strings.frmMain_gui_lblTerminal;
            lblTerminalViewer.Text = Properties.strings.frmMain_gui_lblTerminalViewer;
            radioTermOn.Text = Properties.strings.frmMain_gui_radioTermOn;
            radioTermOff.Text = Properties.strings.frmMain_gui_radioTermOff;

            btnTermSetRead.Text = Properties.strings.frmMain_gui_btnTerminalRead;
            btnTermSetWrite.Text = Properties.strings.frmMain_gui_btnTerminalWrite;

            // This raises `CheckedChanged`, which runs `setbuttonText`, so the Wi-Fi button and
            // password row start in their Read layout.
            radioRead.Checked = true;

            fillSerialSetObj();
        }

        /// <summary>
        /// Asks for confirmation on every close. Answering No sets `Cancel`, which keeps the form
        /// open.
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            var result = MessageBox.Show(this, Properties.strings.frmMain_closeDialog, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.No)
            {
                e.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// Both radio handlers only refresh the Wi-Fi layout. `setbuttonText` reads the final pair
        /// of states itself, so it does not matter which event fires first.
        /// </summary>
        private void radioWrite_CheckedChanged(object sender, EventArgs e)
        {
            setbuttonText();
        }

        private void radioRead_CheckedChanged(object sender, EventArgs e)
        {
            setbuttonText();
        }

        /// <summary>
        /// Reads or writes the Wi-Fi settings, depending on which radio button is checked.
        /// </summary>
        private void btnWifi_Click(object sender, EventArgs e)
        {
            SetRw stat = getSetRWStat();

            // SSID
            if (stat == SetRw.Read)
            {
                // The SSID box is cleared before a read. If the read fails, no earlier value stays
                // on screen.
                txtboxWifissid.Text = string.Empty;
            }

            // Only writes are length-checked. A 33-character SSID is rejected here and never
            // reaches the device.
            if (stat == SetRw.Write && txtboxWifissid.Text.Length > MaxSSIDlength)
            {
                string errmsg = Properties.strings.frmMain_ssidLenErrorDialog;
                MessageBox.Show(this, errmsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // With `SetRw.None`, `SetGetSetting` matches neither Wi-Fi branch and `brtn` stays
            // false. The result is an error message built from `GetSerialErrorMsg`.
            RwButtonAction(SetAction.Wifi, stat);
        }

        /// <summary>
        /// EEA Version取得
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnVersionRead_Click(object sender, EventArgs e)
        {
            // Cleared first so a failed read leaves the box empty instead of showing an old
            // version.
            txtboxEEAversion.Text = string.Empty;
            RwButtonAction(SetAction.Version, SetRw.Read);
        }

        /// <summary>
        /// ログ Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReadAllDeviceLog_Click(object sender, EventArgs e)
        {
            // The log read always passes `Read`. Its success path shows the log viewer instead of
            // a message.
            RwButtonAction(SetAction.ReadLogs, SetRw.Read);
        }

        /// <summary>
        /// ログ Delete
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDeleteAllDeviceLog_Click(object sender, EventArgs e)
        {
            // The delete passes `Write`. The user is still asked to confirm inside `SetGetSetting`
            // before anything is removed.
            RwButtonAction(SetAction.DeleteLogs, SetRw.Write);
        }

        /// <summary>
        /// ログビュワー画面表示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLogViewer_Click(object sender, EventArgs e)
        {
            // Passing null opens the viewer with no device folder. The main form is hidden until
            // the modal viewer closes and is disposed.
            this.Hide();
            using (var frm = new frmLogViewer(null))
            {
                frm.ShowDialog(this);
            }
            this.Show();
        }

        /// <summary>
        /// ターミナルビュワー画面表示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTerminalViewer_Click(object sender, EventArgs e)
        {
            // シリアル設定チェック
            if (!isSerialPortExist()) return;
            // Same port check and setup that `RwButtonAction` performs. Controls are not disabled
            // here because the main form is hidden while the terminal is open.
            if (!setSerialSettings()) return;

            this.Hide();
            using (var frm = new frmSerialTerminal())
            {
                frm.ShowDialog(this);
            }
            this.Show();
        }

        /// <summary>
        /// デバッグ出力read
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTermSetRead_Click(object sender, EventArgs e)
        {
            // Both radios are cleared so that, after a failed or unrecognized read, neither option
            // appears selected.
            radioTermOn.Checked = false;
            radioTermOff.Checked = false;
            RwButtonAction(SetAction.DebugOutput, SetRw.Read);
        }

        /// <summary>
        /// デバッグ出力write
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTermSetWrite_Click(object sender, EventArgs e)
        {
            // Writing needs an explicit choice. After a read that cleared both radios, the user
            // must pick On or Off before writing.
            if (!radioTermOn.Checked && !radioTermOff.Checked)
            {
                string errmsg = Properties.strings.frmLogViewer_gui_DebugOptionNotSelected;
                MessageBox.Show(this, errmsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // `SetGetSetting` sends "1" when On is checked and "0" otherwise.
            RwButtonAction(SetAction.DebugOutput, SetRw.Write);
        }

        /// <summary>
        /// コントロールの操作可否
        /// </summary>
        /// <param name="toggle"></param>
        private void DisableControls(bool toggle)
        {
            // The parameter is assigned directly to `Enabled`. Passing false disables the groups
            // and the port selector, and true enables them again.
            this.grpboxWifiSettings.Enabled = toggle;
            this.grpBoxVersion.Enabled = toggle;
            this.grpBoxDeviceLog.Enabled = toggle;
            this.grpBoxTerminal.Enabled = toggle;
            this.cboPorts.Enabled = toggle;
            this.lblPort.Enabled = toggle;
        }

        /// <summary>
        /// Switches the Wi-Fi group between its two layouts. When the mode is `None`, nothing
        /// changes.
        /// </summary>
        private void setbuttonText()
        {
            if (getSetRWStat() == SetRw.Read)
            {
                btnWifi.Text = Properties.strings.frmMain_gui_radioRead;
                // At 21 pixels the button covers only the SSID row. At 46 pixels in Write mode, it
                // reaches down beside the password row, which is shown only then.
                btnWifi.Height = 21;
                this.txtboxWifipassword.Visible = false;
                this.lblWifipassword.Visible = false;
                return;
            }
            else if (getSetRWStat() == SetRw.Write)
            {
                btnWifi.Text = Properties.strings.frmMain_gui_radioWrite;
                btnWifi.Height = 46;
                this.txtboxWifipassword.Visible = true;
                this.lblWifipassword.Visible = true;
            }
        }

        /// <summary>
        /// シリアルポートオブジェクトの設定
        /// </summary>
        private void fillSerialSetObj()
        {
            // Rebuilds the list from scratch on each call. When no ports exist, the method stops
            // with the box left empty.
            cboPorts.Items.Clear();

            string[] portList = ser.GetSerialPorts();
            if (portList.Length == 0) return;

            foreach (string portName in portList)
            {
                cboPorts.Items.Add(portName);
            }

            // Reselects the port saved in user settings. An empty saved name leaves the box with
            // no selection.
            if (!string.IsNullOrEmpty(Settings.Default.serPortName))
                cboPorts.Text = Settings.Default.serPortName;

        }

        /// <summary>
        /// SelectedIndex Changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboPorts_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Empty text is skipped, so clearing the list never erases the saved port name. A real
            // choice is saved at once because `setSerialSettings` reads the port name from
            // `Settings`, not from the combo box.
            if (!string.IsNullOrEmpty(cboPorts.Text))
            {
                Settings.Default.serPortName = cboPorts.Text;
                Settings.Default.Save();
            }
        }

        /// <summary>
        /// Shows the about dialog modally and disposes it when it closes.
        /// </summary>
        private void btnAbout_Click(object sender, EventArgs e)
        {
            using (frmAboutBox frm = new frmAboutBox())
            {
                frm.ShowDialog(this);
            }
        }

        /// <summary>
        /// シリアルポートオブジェクト 作り直し
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboPorts_Click(object sender, EventArgs e)
        {
            // Enumerates the ports again on each click so newly attached ports appear. The saved
            // selection is then restored by `fillSerialSetObj`.
            fillSerialSetObj();
        }

        /// <summary>
        /// シリアルポートセットアップ
        /// </summary>
        /// <returns></returns>
        private bool setSerialSettings()
        {
            // Fixed line settings of 115200 baud, 8 data bits, no parity, one stop bit and no
            // handshake. The port name comes from the setting that `cboPorts_SelectedIndexChanged`
            // saved.
            var setObj = new SerialPortSettings()
            {
                PortName = Settings.Default.serPortName,
                BaudRate = DefaultBaudRate,
                DataBits = 8,
                parity = System.IO.Ports.Parity.None,
                stopbits = System.IO.Ports.StopBits.One,
                handshake = System.IO.Ports.Handshake.None,
                packetReceiveTimeout = packetReceiveTimeout
            };
            // When this returns false, the user sees an error and the caller aborts the action
            // before any controls are disabled.
            bool brtn = ser.setSerialSettings(setObj);

            if (!brtn)
            {
                string errmsg = Properties.strings.frmMain_serialSettingErrorDialog;
                MessageBox.Show(this, errmsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return brtn;
        }

        /// <summary>
        /// シリアルポートチェック
        /// </summary>
        /// <returns></returns>
        private bool isSerialPortExist()
        {
            // When no port is present, the saved name is cleared and the list rebuilt. The combo
            // box then empties and a later attachment starts with no stale choice.
            if (ser.GetSerialPorts().Length == 0)
            {
                string errmsg = Properties.strings.frmMain_noSerialPortErrorDialog;
                MessageBox.Show(this, errmsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Settings.Default.serPortName = string.Empty;
                Settings.Default.Save();
                fillSerialSetObj();
                return false;
            }

            return true;
        }

        /// <summary>
        /// シリアルポート通信の stackがやられたときのリターンコード
        /// </summary>
        /// <returns></returns>
        public static string GetSerialErrorMsg()
        {
            // Maps the handler's last error code to a localized message. The open, close and
            // general port-function errors share one message, and any code not listed falls to the
            // unknown-error text.
            var serErr = ser.GetErrorCode();
            string errmsg = string.Empty;

            switch (serErr)
            {
                case CommandHandler.SerialRespError.SerialPortFunctionError:
                case CommandHandler.SerialRespError.SerialPortOpenError:
                case CommandHandler.SerialRespError.SerialPortCloseError:
                    errmsg = Properties.strings.frmMain_serialCommError;
                    break;
                case CommandHandler.SerialRespError.ERR:
                    errmsg = Properties.strings.frmMain_serialCommCmdError;
                    break;
                case CommandHandler.SerialRespError.FormatError:
                    errmsg = Properties.strings.frmMain_serialCommFormatError;
                    break;
                case CommandHandler.SerialRespError.TimeOut:
                    errmsg = Properties.strings.frmMain_serialCommTimeOut;
                    break;
                case CommandHandler.SerialRespError.InputError:
                    errmsg = Properties.strings.frmMain_serialCommInputError;
                    break;
                default:
                    errmsg = Properties.strings.frmMain_serialCommUnknownError;
                    break;
            }

            return errmsg;
        }

        /// <summary>
        /// バージョンの文字列を数値に変換（各桁はUint16）
        /// </summary>
        /// <param name="strVer"></param>
        /// <returns>変換不能な場合は「-1」を返却する</returns>
        private long versionToInt(string strVer)
        {
            // Packs "a.b.c" into one number with each part in its own 16-bit slot. For example,
            // "1.4.0" becomes 1×65536² + 4×65536 + 0 = 4295229440. "1.10.0" therefore ranks above
            // "1.4.0", which a string comparison would not give.
            long reval = 0;

            try
            {
                var strArray = strVer.Split('.');
                if (strArray.Length != 3) return -1;

                int digit = 2;
                foreach (var item in strArray)
                {
                    // `ushort.Parse` throws on a non-numeric part or one above 65535. A null
                    // string throws at `Split`. All of these land in the catch and give -1.
                    reval = reval + ((ushort.Parse(item) * (long)Math.Pow(0x10000, digit)));
                    digit--;
                }

                return reval;
            }
            catch (Exception)
            {

            }

            return -1;
        }

        /// <summary>
        /// 機能実装したバージョンをチェック
        /// </summary>
        /// <param name="strEeaVer">EEAのバージョン</param>
        /// <param name="strChkVer">チェックするバージョン</param>
        /// <returns></returns>
        private bool checkVersionStr(string strEeaVer, string strChkVer)
        {
            // EEA Version
            long eeaVersion = versionToInt(strEeaVer);
            // 機能実装バージョン
            long chkVersion = versionToInt(strChkVer);

            // An unparsable version on either side counts as unsupported.
            if (eeaVersion < 0 || chkVersion < 0) return false;
            // Equal versions pass, so firmware "1.4.0" may use a feature that starts at "1.4.0",
            // while "1.3.9" may not.
            if (eeaVersion >= chkVersion) return true;

            return false;
        }

        /// <summary>
        /// Runs one device action and reports its outcome. `async void` lets `RwButtonAction`
        /// return at once while device calls run on worker tasks. `brtn` and `msgstr` carry the
        /// outcome to the message logic at the end.
        /// </summary>
        private async void SetGetSetting(SetAction act, SetRw rw)
        {
            bool brtn = false;
            string strRead = string.Empty;
            string strWrite = string.Empty;
            string msgstr = string.Empty;
            string[] LogFileNameList = null;

            switch (act)
            {
                case SetAction.Wifi:
                    if (rw == SetRw.Read)
                    {
                        // `strRead` is captured by the lambda, so the value written through `ref`
                        // on the worker task is visible here after the await.
                        brtn = await Task.Run(() => ser.GetWifiSSID(ref strRead));
                        if (brtn == true)
                        {
                            this.Invoke((MethodInvoker)(() => txtboxWifissid.Text = strRead));
                        }
                    }
                    else if (rw == SetRw.Write)
                    {
                        // SSID
                        this.Invoke((MethodInvoker)(() => strWrite = txtboxWifissid.Text));
                        // The SSID text is copied through `Invoke` before the worker task starts,
                        // so the task never touches the control.
                        brtn = await Task.Run(() => ser.SetWifiSSID(strWrite));

                        // パスワード
                        if (brtn == true)
                        {
                            // The password is sent only after the SSID write succeeded, with a 100
                            // pause between the two calls. A failed SSID write skips the password
                            // entirely.
                            await Task.Delay(100); // 100ms　wait
                            this.Invoke((MethodInvoker)(() => strWrite = txtboxWifipassword.Text));
                            brtn = await Task.Run(() => ser.SetWifiPassword(strWrite));
                        }
                    }
                    break;
                case SetAction.Version:
                    brtn = await Task.Run(() => ser.GetEEAVersion(ref strRead));
                    if (brtn == true)
                    {
                        this.Invoke((MethodInvoker)(() => txtboxEEAversion.Text = strRead));
                    }
                    break;
                case SetAction.ReadLogs:
                    // Opens the device and checks its firmware against the log feature's minimum
                    // version. A failure message, if any, comes back in `msgstr`.
                    brtn = await Task.Run(() => GetCheckVersion(LogFeatureEEAVersion, out msgstr));
                    if (brtn == true)
                    {
                        await Task.Delay(50);   // 50ms　wait

                        // On success `LogFileNameList` holds at least one name. An empty list
                        // returns false with the no-log message.
                        brtn = await Task.Run(() => GetLogList(out LogFileNameList, out msgstr));
                        if (brtn == true)
                        {
                            await Task.Delay(100);  // 100ms　wait

                            // Log保存folderの作成
                            string logRootPath = Path.GetTempPath() + LogFolderName + Path.DirectorySeparatorChar;
                            // The whole temporary DeviceLogs root is removed before each read, so
                            // the viewer only ever sees files from this run.
                            if (Directory.Exists(logRootPath))
                            {
                                Directory.Delete(logRootPath, true);
                            }
                            // The subfolder is named by local time down to the second and ends
                            // with a separator. `readLogFiles` relies on that separator when it
                            // appends file names.
                            string folderPath = logRootPath + DateTime.Now.ToString("yyyyMMddHHmmss") + Path.DirectorySeparatorChar;
                            if (!Directory.Exists(folderPath))
                            {
                                Directory.CreateDirectory(folderPath);
                            }

                            // ログファイルの読み込み
                            // Log読み込みの処理時間が長い場合に、ユーザが分かるようにするため、別Threadのwait画面で処理を行う
                            MethodInvoker Invoker = new MethodInvoker(
                                    () => brtn = readLogFiles(LogFileNameList, folderPath)
                            );

                            // The lambda assigns `brtn` through its closure, so the value tested
                            // below is whatever `readLogFiles` returned while the wait dialog was
                            // shown.
                            using (frmWait fm = new frmWait(Invoker, Properties.strings.frmMain_gui_LogReadingTitle, Properties.strings.frmMain_gui_LogReadingMsg))
                            {
                                fm.ShowDialog();
                            }

                            if (brtn == true)
                            {
                                // Log表示 and Folder Delete
                                this.Invoke((MethodInvoker)(() =>
                                {
                                    this.Hide();
                                    // The viewer gets the folder of downloaded files. The main
                                    // form stays hidden until the viewer closes.
                                    using (var frm = new frmLogViewer(folderPath))
                                    {
                                        frm.ShowDialog(this);
                                    }
                                    this.Show();
                                }));

                                // Downloaded logs are removed once the viewer closes. If the
                                // download failed, they stay until the next read clears the root.
                                if (Directory.Exists(logRootPath))
                                {
                                    Directory.Delete(logRootPath, true);
                                }
                            }
                        }
                    }
                    break;
                case SetAction.DeleteLogs:
                    // Deleting uses the same version check and list fetch as reading, so only
                    // files named in the device's list are deleted.
                    brtn = await Task.Run(() => GetCheckVersion(LogFeatureEEAVersion, out msgstr));
                    if (brtn == true)
                    {
                        await Task.Delay(50); // 50ms　wait

                        brtn = await Task.Run(() => GetLogList(out LogFileNameList, out msgstr));
                        if (brtn == true)
                        {
                            await Task.Delay(100); // 100ms　wait

                            bool runDeleteFlg = false;
                            // If the user declines, `brtn` is still true from `GetLogList` and
                            // `msgstr` is still empty, so the action ends without any message.
                            this.Invoke((MethodInvoker)(() => runDeleteFlg = (MessageBox.Show(this, Properties.strings.frmMain_gui_LogDeleteConfirm, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)));
                            if (runDeleteFlg == true)
                            {
                                // ログファイルの削除
                                // Log削除の処理時間が長い場合に、ユーザが分かるようにするため、別Threadのwait画面で処理を行う
                                MethodInvoker Invoker = new MethodInvoker(
                                        () => brtn = deleteLogFiles(LogFileNameList)
                                );

                                using (frmWait fm = new frmWait(Invoker, Properties.strings.frmMain_gui_LogDeletingTitle, Properties.strings.frmMain_gui_LogDeletingMsg))
                                {
                                    fm.ShowDialog();
                                }
                                // `msgstr` is set only after every listed file was deleted. That
                                // is how the final checks tell a completed delete from a declined
                                // one.
                                if (brtn == true) msgstr = Properties.strings.frmMain_Log_Delete_Success;
                            }
                        }
                    }
                    break;
                case SetAction.DebugOutput:
                    brtn = await Task.Run(() => GetCheckVersion(DebugOutputFeatureEEAVersion, out msgstr));
                    if (brtn == true)
                    {
                        await Task.Delay(50); // 50ms　wait

                        if (rw == SetRw.Read)
                        {
                            // The device answers "0" for off and "1" for on. Any other answer
                            // clears both radios and puts the setting error into `msgstr`, which
                            // then replaces the usual read-OK text.
                            brtn = await Task.Run(() => ser.GetDebugOutputStat(ref strRead));
                            if (brtn == true)
                            {
                                this.Invoke((MethodInvoker)(() =>
                                {
                                    if (strRead == "0")
                                    {
                                        radioTermOff.Checked = true;
                                        radioTermOn.Checked = false;
                                    }
                                    else if (strRead == "1")
                                    {
                                        radioTermOn.Checked = true;
                                        radioTermOff.Checked = false;
                                    }
                                    else
                                    {
                                        radioTermOn.Checked = false;
                                        radioTermOff.Checked = false;
                                        msgstr = Properties.strings.frmMain_DebugOutSettingError;
                                    }
                                }));
                            }
                            else
                            {
                                // On a failed read both radios are cleared, so no previous state
                                // is shown next to the error message.
                                this.Invoke((MethodInvoker)(() =>
                                {
                                    radioTermOn.Checked = false;
                                    radioTermOff.Checked = false;
                                }));
                            }
                        }
                        else if (rw == SetRw.Write)
                        {
                            // The radio state is read on the UI thread. Off, or neither checked,
                            // is sent as "0".
                            this.Invoke((MethodInvoker)(() => strWrite = (radioTermOn.Checked == true) ? "1" : "0"));
                            brtn = await Task.Run(() => ser.SetDebugOutputStat(strWrite));
                        }
                    }
                    break;
            }

            // This runs after every branch finishes, enabling again the controls that
            // `RwButtonAction` disabled.
            this.Invoke((MethodInvoker)(() => DisableControls(true)));

            // A successful log read shows nothing more because the viewer was the result. A delete
            // with empty `msgstr` means the user declined. Otherwise an empty `msgstr` becomes the
            // generic read-OK or write-OK text.
            if (brtn == true)
            {
                // ログ読み込みで正常終了
                if (act == SetAction.ReadLogs) return;

                // ログ削除 正常終了で、メッセージの設定（速すぎ対応）
                if ((act == SetAction.DeleteLogs) && (msgstr == string.Empty)) return;

                if (string.IsNullOrEmpty(msgstr))
                {
                    if (rw == SetRw.Read)
                    {
                        msgstr = Properties.strings.frmMain_ReadOK;
                    }
                    else if (rw == SetRw.Write)
                    {
                        msgstr = Properties.strings.frmMain_WriteOK;
                    }
                }
                this.Invoke((MethodInvoker)(() => MessageBox.Show(this, msgstr, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information)));
            }
            else
            {
                // Specific failure texts set by `GetCheckVersion` or `GetLogList` are kept. Only
                // when none was set does the handler's error code decide the message.
                if (string.IsNullOrEmpty(msgstr))
                {
                    msgstr = GetSerialErrorMsg();
                }
                this.Invoke((MethodInvoker)(() => MessageBox.Show(this, msgstr, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error)));
            }
        }

        /// <summary>
        /// Log一覧取得
        /// </summary>
        /// <param name="LogFileNameList"></param>
        /// <returns></returns>
        private bool GetLogList(out string[] LogFileNameList, out string msgstr)
        {
            // Both outputs start cleared so every early return leaves them defined.
            LogFileNameList = null;
            msgstr = string.Empty;

            bool brtn = false;
            // `GetTempFileName` creates a new empty file that the handler fills with the device's
            // log list. The file is deleted on both the failure and the success path.
            string LogListFileName = Path.GetTempFileName();
            brtn = ser.GetLogList(LogListFileName);

            if (brtn == false)
            {
                File.Delete(LogListFileName);
                return brtn;
            }

            string text = File.ReadAllText(LogListFileName);
            // The list is comma-separated with empty entries dropped. For example, "a.log,,b.log,"
            // gives two names.
            LogFileNameList = text.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            if (File.Exists(LogListFileName))
            {
                File.Delete(LogListFileName);
            }

            if (LogFileNameList.Length == 0)
            {
                msgstr = Properties.strings.frmMain_Log_NoLogFile;
                return false;
            }

            return brtn;
        }

        /// <summary>
        /// 機能実装したバージョンをチェックする
        /// </summary>
        /// <returns></returns>
        private bool GetCheckVersion(string checkVer, out string msgstr)
        {
            // Runs on a worker task, so the 50 pause blocks that worker and not the UI thread.
            msgstr = string.Empty;
            bool brtn = false;
            string eeaVersion = string.Empty;

            // シリアル通信 Open
            brtn = ser.CheckDevice();
            if (brtn == false)
            {
                // A failed device check returns with an empty `msgstr`, so `SetGetSetting` falls
                // back to the handler's error code.
                return false;
            }
            Thread.Sleep(50);  // 50ms　wait

            // EEA Version
            brtn = ser.GetEEAVersion(ref eeaVersion);
            if (brtn == false)
            {
                msgstr = Properties.strings.frmMain_gui_VersionReadError;
                return false;
            }

            brtn = checkVersionStr(eeaVersion, checkVer);
            if (brtn == false)
            {
                // The message names the minimum version that the feature needs.
                msgstr = string.Format(Properties.strings.frmMain_gui_CantUseInThisVersion, checkVer);
                return false;
            }

            return brtn;
        }

        /// <summary>
        /// ログファイルの読み込み
        /// </summary>
        /// <param name="LogFileNameList"></param>
        private bool readLogFiles(string[] LogFileNameList, string LogSaveFilePath)
        {
            bool brtn = false;
            // A null or empty list counts as failure without touching the device.
            if ((LogFileNameList == null) || (LogFileNameList.Length == 0)) return false;

            foreach (string LogFileName in LogFileNameList)
            {
                // Each file is saved under its own name inside the folder. The path is formed by
                // plain concatenation, so `LogSaveFilePath` must already end with a separator.
                brtn = ser.GetLogFile(LogFileName, LogSaveFilePath + LogFileName);
                // Stops at the first failure and returns false. Files downloaded before that point
                // stay in the folder.
                if (brtn == false) break;
                Thread.Sleep(10); // 10ms　wait
            }

            return brtn;
        }

        /// <summary>
        /// ログの個別削除
        /// </summary>
        /// <param name="LogFileNameList"></param>
        private bool deleteLogFiles(string[] LogFileNameList)
        {
            bool brtn = false;
            if ((LogFileNameList == null) || (LogFileNameList.Length == 0)) return false;

            foreach (string LogFileName in LogFileNameList)
            {
                // Files are deleted one at a time. If one fails, the loop stops and the files
                // deleted before it stay deleted.
                brtn = ser.SetDeleteSingleLog(LogFileName);
                if (brtn == false) break;
                Thread.Sleep(10); // 10ms　wait
            }

            return brtn;
        }

        /// <summary>
        /// Read or Write only when exactly one radio is checked. Any other combination gives
        /// `None`.
        /// </summary>
        private SetRw getSetRWStat()
        {
            if (radioRead.Checked && !radioWrite.Checked) return SetRw.Read;
            if (!radioRead.Checked && radioWrite.Checked) return SetRw.Write;
            return SetRw.None;
        }

        /// <summary>
        /// Shared entry for the device buttons. If the port check or serial setup fails, it stops
        /// before the controls are disabled.
        /// </summary>
        private void RwButtonAction(SetAction act, SetRw rw)
        {
            if (!isSerialPortExist()) return; // シリアル設定チェック
            // Controls are disabled before `SetGetSetting` starts and stay disabled until it
            // finishes, so no second action can begin on the same port meanwhile.
            if (!setSerialSettings()) return; // シリアル通信オブジェクトへの設定

            // コントロールの非同期的動作を避ける
            DisableControls(false);


            // 設定の読み出し、設定書き込みは別スレッド
            SetGetSetting(act, rw);
        }
    }
}
