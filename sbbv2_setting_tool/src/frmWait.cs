using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace sbbv2_setting_tool
{
    public partial class frmWait : Form
    {
        private readonly MethodInvoker invoker;

        public frmWait(MethodInvoker invoker, string title, string msg)
        {
            InitializeComponent();
            this.invoker = invoker;
            this.Text = title;
            lblWaitMsg.Text = msg;
        }

        /// <summary>
        /// Runs the work off the UI thread once the dialog is shown, and closes the dialog when it returns.
        /// </summary>
        private async void frmWait_Shown(object sender, EventArgs e)
        {
            await Task.Run(() => invoker());
            Close();
        }
    }
}
