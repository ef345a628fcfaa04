using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace sbbv2_setting_tool
{
    public partial class frmAboutBox : Form
    {
        // Both links open the README that the build copies beside the exe
        private const string DocumentFileName = "README.md";

        public frmAboutBox()
        {
            InitializeComponent();
            // This runs after InitializeComponent so the localized title replaces the designer
            // text.
            Text = Properties.strings.frmAboutBox_title;

            FileVersionInfo info = FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location);
            lblAppName.Text = Properties.strings.AppName;
            lblVersion.Text = Properties.strings.frmAboutBox_gui_labelVersion;
            lblVersionValue.Text = string.Format("{0}.{1}.{2}", info.ProductMajorPart, info.ProductMinorPart, info.ProductBuildPart);
            lblCompanyName.Text = Properties.strings.frmAboutBox_gui_labelCompanyName;
            lblDescription.Text = Properties.strings.frmAboutBox_gui_labelDescription;
            txtboxDescription.Text = Properties.strings.frmAboutBox_gui_textBoxDescription;
            lblManual.Text = Properties.strings.frmAboutBox_gui_labelManual;
            linkLabelManual.Text = Properties.strings.frmAboutBox_gui_linkLabelManual;
            lblReleaseNote.Text = Properties.strings.frmAboutBox_gui_labelReleaseNote;
            linkLabelReleaseNote.Text = Properties.strings.frmAboutBox_gui_linkLabelReleaseNote;
        }

        private void linkLabelDocument_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The base directory is used instead of the working directory, so the link still finds
            // the file when started from elsewhere.
            string document = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DocumentFileName);
            // Mono cannot shell-open a document itself; xdg-open starts the desktop's default program
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                // The path is quoted so a directory containing spaces stays one argument.
                Process.Start("xdg-open", "\"" + document + "\"");
            }
            else
            {
                Process.Start(document);
            }
        }
    }
}
