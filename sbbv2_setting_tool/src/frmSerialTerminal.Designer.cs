namespace sbbv2_setting_tool
{
    partial class frmSerialTerminal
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
            this.txtboxTerminal = new System.Windows.Forms.TextBox();
            this.btnSerialPortOn = new System.Windows.Forms.Button();
            this.btnSerialPortOff = new System.Windows.Forms.Button();
            this.btnClearTerminal = new System.Windows.Forms.Button();
            this.btnSaveTerminalLog = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtboxTerminal
            // 
            this.txtboxTerminal.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtboxTerminal.BackColor = System.Drawing.SystemColors.Window;
            this.txtboxTerminal.Location = new System.Drawing.Point(12, 12);
            this.txtboxTerminal.Multiline = true;
            this.txtboxTerminal.Name = "txtboxTerminal";
            this.txtboxTerminal.ReadOnly = true;
            this.txtboxTerminal.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtboxTerminal.Size = new System.Drawing.Size(560, 380);
            this.txtboxTerminal.TabIndex = 0;
            this.txtboxTerminal.Text = "txtboxTerminal";
            // 
            // btnSerialPortOn
            // 
            this.btnSerialPortOn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSerialPortOn.Location = new System.Drawing.Point(12, 402);
            this.btnSerialPortOn.Name = "btnSerialPortOn";
            this.btnSerialPortOn.Size = new System.Drawing.Size(100, 23);
            this.btnSerialPortOn.TabIndex = 1;
            this.btnSerialPortOn.Text = "btnSerialPortOn";
            this.btnSerialPortOn.UseVisualStyleBackColor = true;
            this.btnSerialPortOn.Click += new System.EventHandler(this.btnSerialPortOn_Click);
            // 
            // btnSerialPortOff
            // 
            this.btnSerialPortOff.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSerialPortOff.Location = new System.Drawing.Point(118, 402);
            this.btnSerialPortOff.Name = "btnSerialPortOff";
            this.btnSerialPortOff.Size = new System.Drawing.Size(100, 23);
            this.btnSerialPortOff.TabIndex = 2;
            this.btnSerialPortOff.Text = "btnSerialPortOff";
            this.btnSerialPortOff.UseVisualStyleBackColor = true;
            this.btnSerialPortOff.Click += new System.EventHandler(this.btnSerialPortOff_Click);
            // 
            // btnClearTerminal
            // 
            this.btnClearTerminal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClearTerminal.Location = new System.Drawing.Point(366, 402);
            this.btnClearTerminal.Name = "btnClearTerminal";
            this.btnClearTerminal.Size = new System.Drawing.Size(100, 23);
            this.btnClearTerminal.TabIndex = 3;
            this.btnClearTerminal.Text = "btnClearTerminal";
            this.btnClearTerminal.UseVisualStyleBackColor = true;
            this.btnClearTerminal.Click += new System.EventHandler(this.btnClearTerminal_Click);
            // 
            // btnSaveTerminalLog
            // 
            this.btnSaveTerminalLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSaveTerminalLog.Location = new System.Drawing.Point(472, 402);
            this.btnSaveTerminalLog.Name = "btnSaveTerminalLog";
            this.btnSaveTerminalLog.Size = new System.Drawing.Size(100, 23);
            this.btnSaveTerminalLog.TabIndex = 4;
            this.btnSaveTerminalLog.Text = "btnSaveTerminalLog";
            this.btnSaveTerminalLog.UseVisualStyleBackColor = true;
            this.btnSaveTerminalLog.Click += new System.EventHandler(this.btnSaveTerminalLog_Click);
            // 
            // frmSerialTerminal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 437);
            this.Controls.Add(this.btnSaveTerminalLog);
            this.Controls.Add(this.btnClearTerminal);
            this.Controls.Add(this.btnSerialPortOff);
            this.Controls.Add(this.btnSerialPortOn);
            this.Controls.Add(this.txtboxTerminal);
            this.Name = "frmSerialTerminal";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmSerialTerminal";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSerialTerminal_FormClosing);
            this.Load += new System.EventHandler(this.frmSerialTerminal_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtboxTerminal;
        private System.Windows.Forms.Button btnSerialPortOn;
        private System.Windows.Forms.Button btnSerialPortOff;
        private System.Windows.Forms.Button btnClearTerminal;
        private System.Windows.Forms.Button btnSaveTerminalLog;
    }
}
