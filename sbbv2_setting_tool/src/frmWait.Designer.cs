namespace sbbv2_setting_tool
{
    partial class frmWait
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblWaitMsg = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblWaitMsg
            // 
            this.lblWaitMsg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblWaitMsg.Location = new System.Drawing.Point(0, 0);
            this.lblWaitMsg.Name = "lblWaitMsg";
            this.lblWaitMsg.Size = new System.Drawing.Size(304, 81);
            this.lblWaitMsg.TabIndex = 0;
            this.lblWaitMsg.Text = "lblWaitMsg";
            this.lblWaitMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // frmWait
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(304, 81);
            this.ControlBox = false;
            this.Controls.Add(this.lblWaitMsg);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmWait";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmWait";
            this.Shown += new System.EventHandler(this.frmWait_Shown);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblWaitMsg;
    }
}
