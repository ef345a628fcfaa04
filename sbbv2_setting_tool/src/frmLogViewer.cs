/*
 * Lists numbered log files from a folder, shows the selected one converted to text, saves a
 * converted copy to a file, and copies the whole folder elsewhere. On load, the form either uses
 * the path passed to the constructor or asks the user for a folder. FillListByFileDir then runs on
 * a worker thread, keeps files whose names are numbers from 1 to 256, sorts them newest-number
 * first and selects the top entry; that selection triggers ConvertLogFile. Worker code reaches the
 * controls only through Invoke and disables the group box while it runs. When a path was passed
 * in, closing asks for confirmation until the folder has been exported.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.IO;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Threading.Tasks;
using System.Security.Cryptography;
using CommandHandler;

namespace sbbv2_setting_tool
{
    public partial class frmLogViewer : Form
    {
        /// <summary>
        /// Pairs the file name shown in the list with the file's full path. ToString is what the
        /// ListBox displays, what FillListByFileDir parses for sorting, and the default name in the
        /// save dialog.
        /// </summary>
        internal class ListItem
        {
            private string name;
            private string value;
            public ListItem(string name, string value)
            {
                this.name = name;
                this.value = value;
            }

            public override string ToString()
            {
                return name;
            }

            public string ToValue()
            {
                return value;
            }
        }

        /// <summary>
        /// One converter is shared by every instance of this form.
        /// </summary>
        private static LogConverter logconv = new LogConverter();

        private const string LogExportFileExtension = "txt";

        /// <summary>
        /// Inclusive range for numeric file names: "12" is kept, while "0" and "257" are skipped. A
        /// name that is not a ushort, such as "70000", fails to parse and is skipped too.
        /// </summary>
        private const int LogFileStartNo = 1;

        private const int LogFileEndNo = 256;

        /// <summary>
        /// When set, loading skips the folder prompt, the export button is shown, and closing asks
        /// for confirmation.
        /// </summary>
        private readonly string LogViewPath;

        /// <summary>
        /// Becomes true only after a folder export finishes; it suppresses the close confirmation.
        /// </summary>
        private bool SavedFlg;

        public frmLogViewer(string path = null)
        {
            InitializeComponent();
            Text = Properties.strings.frmLogViewer_title;
            LogViewPath = path;
            SavedFlg = false;
        }

        private void frmLogViewer_Load(object sender, EventArgs e)
        {
            // The size from the designer becomes the smallest size the user can shrink the form
            // to.
            MinimumSize = Size;
            lblLogViewer.Text = Properties.strings.frmLogViewer_gui_lblLogViewer;
            lblLogFiles.Text = Properties.strings.frmLogViewer_gui_lblLogFiles;
            btnSaveLogView.Text = Properties.strings.frmLogViewer_gui_btnSaveLogView;
            btnExportLogs.Text = Properties.strings.frmLogViewer_gui_btnExportLogs;
            txtboxLogView.Text = string.Empty;
            if (!string.IsNullOrEmpty(LogViewPath))
            {
                btnExportLogs.Visible = true;
                // The folder is scanned off the UI thread; FillListByFileDir marshals its control
                // updates back with Invoke.
                Task.Run(() =>
                {
                    FillListByFileDir(LogViewPath);
                });
            }
            else
            {
                btnExportLogs.Visible = false;
                if (BrowseFolder(out string path, false))
                {
                    Task.Run(() =>
                    {
                        FillListByFileDir(path);
                    });
                }
                else
                {
                    // Cancelling the folder prompt closes the form right away, since there is
                    // nothing to show.
                    Close();
                }
            }
        }

        private void frmLogViewer_FormClosing(object sender, FormClosingEventArgs e)
        {
            // No confirmation is asked in browse mode, where the user picked the folder.
            if (string.IsNullOrEmpty(LogViewPath))
            {
                return;
            }
            if (SavedFlg)
            {
                return;
            }
            var confirmResult = MessageBox.Show(this, Properties.strings.frmLogViewer_gui_LogViewerExitMsg,
                Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (confirmResult == DialogResult.No)
            {
                // Answering No keeps the form open.
                e.Cancel = true;
            }
        }

        private void btnSaveLogView_Click(object sender, EventArgs e)
        {
            // Only the selected log can be saved, so an empty selection stops here with an error.
            var itm = (ListItem)lstLogFiles.SelectedItem;
            if (itm == null)
            {
                MessageBox.Show(this, Properties.strings.frmLogViewer_gui_logExportErrorLogNotSelected,
                Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                sfd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                sfd.Title = Properties.strings.frmLogViewer_gui_SaveDialogTitle;
                sfd.CheckFileExists = false;
                sfd.CheckPathExists = true;
                sfd.DefaultExt = LogExportFileExtension;
                sfd.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
                sfd.FilterIndex = 1;
                sfd.RestoreDirectory = true;
                // The file number becomes the default name, for example "12.txt".
                sfd.FileName = itm.ToString() + ".txt";
                if (sfd.ShowDialog() == DialogResult.OK && !string.IsNullOrWhiteSpace(sfd.FileName))
                {
                    Task.Run(() =>
                    {
                        // Passing an output path makes ConvertLogFile write the file and report
                        // success instead of filling the text box.
                        ConvertLogFile(sfd.FileName);
                    });
                }
            }
        }

        private void btnExportLogs_Click(object sender, EventArgs e)
        {
            if (!BrowseFolder(out string exportPath, true))
            {
                return;
            }
            string exportPath_src = LogViewPath + System.IO.Path.DirectorySeparatorChar;
            if (!Directory.Exists(exportPath_src))
            {
                return;
            }
            exportPath = exportPath + System.IO.Path.DirectorySeparatorChar + System.IO.Path.GetFileName(Path.GetDirectoryName(exportPath_src));
            if (!Directory.Exists(exportPath))
            {
                Directory.CreateDirectory(exportPath);
            }
            // Every file in the folder is copied, not only the numbered ones, and existing targets
            // are overwritten. A missing or empty source returns without setting SavedFlg.
            var files = Directory.GetFiles(exportPath_src);
            if (files.Length < 1)
            {
                return;
            }
            foreach (var src in files)
            {
                File.Copy(src, exportPath + System.IO.Path.DirectorySeparatorChar + System.IO.Path.GetFileName(src), true);
            }
            MessageBox.Show(this, Properties.strings.frmLogViewer_gui_logExportDone + "\r\n" + exportPath,
                Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            SavedFlg = true;
        }

        private void lstLogFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Re-selecting the same entry does not convert it again.
            if (lstLogFiles.SelectedIndex == mLastIndex)
            {
                return;
            }
            mLastIndex = lstLogFiles.SelectedIndex;
            Task.Run(() =>
            {
                ConvertLogFile();
            });
        }

        /// <summary>
        /// Last index converted; FillListByFileDir resets it to -1 so that selecting index 0 after
        /// a refill still converts.
        /// </summary>
        private int mLastIndex = -1;
        private void FillListByFileDir(string rootPath)
        {
            try
            {
                Invoke(new Action(() =>
                {
                    grpboxLogViewer.Enabled = false;
                    txtboxLogView.Text = string.Empty;
                    lstLogFiles.Items.Clear();
                }));
                mLastIndex = -1;
                List<ListItem> tmpLst = new List<ListItem>();
                // Early returns still pass through finally, so the group box is re-enabled with an
                // empty list.
                if (!Directory.Exists(rootPath))
                {
                    return;
                }
                var files = Directory.GetFiles(rootPath);
                if (files.Length < 1)
                {
                    return;
                }
                foreach (string file in files)
                {
                    string fname = Path.GetFileName(file);
                    if (ushort.TryParse(fname, out ushort no))
                    {
                        if (no >= LogFileStartNo && no <= LogFileEndNo)
                        {
                            tmpLst.Add(new ListItem(fname, file));
                        }
                    }
                }
                if (tmpLst.Count > 0)
                {
                    if (tmpLst.Count > 1)
                    {
                        // Sorts numerically, not by string, so 1, 2, 10 become 10, 2, 1. A string
                        // sort would place "10" before "9". The parse cannot fail because the
                        // names were already checked.
                        tmpLst = tmpLst.OrderBy(o => uint.Parse(o.ToString())).Reverse().ToList();
                    }
                    Invoke(new Action(() =>
                    {
                        lstLogFiles.Items.AddRange(tmpLst.ToArray());
                        if (lstLogFiles.Items.Count > 0)
                        {
                            // Setting the selection raises SelectedIndexChanged, which starts
                            // converting the newest log.
                            lstLogFiles.SelectedIndex = 0;
                        }
                    }));
                }
            }
            catch (Exception ex)
            {
                // A folder that cannot be read leaves the list empty; say why.
                Invoke(new Action(() =>
                {
                    MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
            }
            finally
            {
                Invoke(new Action(() =>
                {
                    grpboxLogViewer.Enabled = true;
                }));
            }
        }

        /// <summary>
        /// A null outputfilePath means display mode: the text box is cleared and later filled.
        /// Otherwise the converter writes to that path and a completion message is shown.
        /// </summary>
        private void ConvertLogFile(string outputfilePath = null)
        {
            try
            {
                ListItem itm = null;
                Invoke(new Action(() =>
                {
                    grpboxLogViewer.Enabled = false;
                    if (outputfilePath == null)
                    {
                        txtboxLogView.Text = string.Empty;
                    }
                    // The selection is read on the UI thread, because this method runs on a worker
                    // thread.
                    itm = (ListItem)lstLogFiles.SelectedItem;
                }));
                if (itm == null)
                {
                    return;
                }
                string logfile = itm.ToValue();
                if (!File.Exists(logfile))
                {
                    return;
                }
                // A false result from the converter shows an error and leaves the text box empty
                // in display mode.
                if (!logconv.convertLogBinaryToText(logfile, out string LogText, outputfilePath))
                {
                    Invoke(new Action(() =>
                    {
                        MessageBox.Show(this, Properties.strings.frmMain_Log_ConverError,
                        Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }));
                    return;
                }
                Invoke(new Action(() =>
                {
                    if (outputfilePath == null)
                    {
                        // Layout is suspended while a possibly large text is assigned in one step.
                        txtboxLogView.SuspendLayout();
                        txtboxLogView.Text = LogText;
                        txtboxLogView.ResumeLayout();
                    }
                    else
                    {
                        MessageBox.Show(this, Properties.strings.frmLogViewer_gui_logExportDone + "\r\n" + outputfilePath,
                        Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }));
            }
            catch (Exception)
            {
            }
            finally
            {
                // Runs on every path, including early returns and caught exceptions, so the
                // controls are never left disabled.
                Invoke(new Action(() =>
                {
                    grpboxLogViewer.Enabled = true;
                }));
            }
        }

        /// <summary>
        /// Opens at the folder last saved in the settings and saves the new choice on OK. It
        /// returns false with an empty path on cancel or a blank selection. NewFolderON lets the
        /// export target be created from the dialog.
        /// </summary>
        private bool BrowseFolder(out string path, bool NewFolderON)
        {
            path = string.Empty;
            bool rc = false;
            using (var fbdlg = new FolderBrowserDialog())
            {
                fbdlg.RootFolder = Environment.SpecialFolder.Desktop;
                fbdlg.SelectedPath = sbbv2_setting_tool.Properties.Settings.Default.LogFolderPath;
                fbdlg.ShowNewFolderButton = NewFolderON;
                fbdlg.Description = Properties.strings.frmMain_gui_LogSelectLogFolder;
                if ((fbdlg.ShowDialog() == DialogResult.OK) && !String.IsNullOrWhiteSpace(fbdlg.SelectedPath))
                {
                    sbbv2_setting_tool.Properties.Settings.Default.LogFolderPath = fbdlg.SelectedPath;
                    sbbv2_setting_tool.Properties.Settings.Default.Save();

                    path = fbdlg.SelectedPath;
                    rc = true;
                }
            }
            return rc;
        }
    }
}
