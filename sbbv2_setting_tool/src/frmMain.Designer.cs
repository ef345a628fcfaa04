namespace sbbv2_setting_tool
{
    partial class frmMain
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.grpboxWifiSettings = new System.Windows.Forms.GroupBox();
            this.lblRWmode = new System.Windows.Forms.Label();
            this.radioWrite = new System.Windows.Forms.RadioButton();
            this.radioRead = new System.Windows.Forms.RadioButton();
            this.btnWifi = new System.Windows.Forms.Button();
            this.txtboxWifisecurity = new System.Windows.Forms.TextBox();
            this.txtboxWifipassword = new System.Windows.Forms.TextBox();
            this.txtboxWifissid = new System.Windows.Forms.TextBox();
            this.lblWifisecurity = new System.Windows.Forms.Label();
            this.lblWifipassword = new System.Windows.Forms.Label();
            this.lblWifissid = new System.Windows.Forms.Label();
            this.cboPorts = new System.Windows.Forms.ComboBox();
            this.btnAbout = new System.Windows.Forms.Button();
            this.lblPort = new System.Windows.Forms.Label();
            this.btnEEAVersionRead = new System.Windows.Forms.Button();
            this.txtboxEEAversion = new System.Windows.Forms.TextBox();
            this.lblEEAVersion = new System.Windows.Forms.Label();
            this.grpBoxVersion = new System.Windows.Forms.GroupBox();
            this.grpBoxDeviceLog = new System.Windows.Forms.GroupBox();
            this.lblLogViewer = new System.Windows.Forms.Label();
            this.btnLogViewer = new System.Windows.Forms.Button();
            this.lblAllLog = new System.Windows.Forms.Label();
            this.btnDeleteAllDeviceLog = new System.Windows.Forms.Button();
            this.btnReadAllDeviceLog = new System.Windows.Forms.Button();
            this.grpBoxTerminal = new System.Windows.Forms.GroupBox();
            this.lblTerminalViewer = new System.Windows.Forms.Label();
            this.btnTermSetRead = new System.Windows.Forms.Button();
            this.btnTermSetWrite = new System.Windows.Forms.Button();
            this.lblTerminal = new System.Windows.Forms.Label();
            this.radioTermOff = new System.Windows.Forms.RadioButton();
            this.radioTermOn = new System.Windows.Forms.RadioButton();
            this.btnTerminalViewer = new System.Windows.Forms.Button();
            this.grpboxWifiSettings.SuspendLayout();
            this.grpBoxVersion.SuspendLayout();
            this.grpBoxDeviceLog.SuspendLayout();
            this.grpBoxTerminal.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpboxWifiSettings
            // 
            this.grpboxWifiSettings.Controls.Add(this.lblRWmode);
            this.grpboxWifiSettings.Controls.Add(this.radioWrite);
            this.grpboxWifiSettings.Controls.Add(this.radioRead);
            this.grpboxWifiSettings.Controls.Add(this.btnWifi);
            this.grpboxWifiSettings.Controls.Add(this.txtboxWifisecurity);
            this.grpboxWifiSettings.Controls.Add(this.txtboxWifipassword);
            this.grpboxWifiSettings.Controls.Add(this.txtboxWifissid);
            this.grpboxWifiSettings.Controls.Add(this.lblWifisecurity);
            this.grpboxWifiSettings.Controls.Add(this.lblWifipassword);
            this.grpboxWifiSettings.Controls.Add(this.lblWifissid);
            this.grpboxWifiSettings.Location = new System.Drawing.Point(12, 56);
            this.grpboxWifiSettings.Name = "grpboxWifiSettings";
            this.grpboxWifiSettings.Size = new System.Drawing.Size(317, 110);
            this.grpboxWifiSettings.TabIndex = 4;
            this.grpboxWifiSettings.TabStop = false;
            this.grpboxWifiSettings.Text = "grpboxWifiSettings";
            // 
            // lblRWmode
            // 
            this.lblRWmode.AutoSize = true;
            this.lblRWmode.Location = new System.Drawing.Point(13, 24);
            this.lblRWmode.Name = "lblRWmode";
            this.lblRWmode.Size = new System.Drawing.Size(61, 12);
            this.lblRWmode.TabIndex = 17;
            this.lblRWmode.Text = "lblRWmode";
            // 
            // radioWrite
            // 
            this.radioWrite.AutoSize = true;
            this.radioWrite.Location = new System.Drawing.Point(166, 22);
            this.radioWrite.Name = "radioWrite";
            this.radioWrite.Size = new System.Drawing.Size(74, 16);
            this.radioWrite.TabIndex = 14;
            this.radioWrite.Text = "radioWrite";
            this.radioWrite.UseVisualStyleBackColor = true;
            this.radioWrite.CheckedChanged += new System.EventHandler(this.radioWrite_CheckedChanged);
            // 
            // radioRead
            // 
            this.radioRead.AutoSize = true;
            this.radioRead.Location = new System.Drawing.Point(96, 22);
            this.radioRead.Name = "radioRead";
            this.radioRead.Size = new System.Drawing.Size(74, 16);
            this.radioRead.TabIndex = 13;
            this.radioRead.Text = "radioRead";
            this.radioRead.UseVisualStyleBackColor = true;
            this.radioRead.CheckedChanged += new System.EventHandler(this.radioRead_CheckedChanged);
            // 
            // btnWifi
            // 
            this.btnWifi.Location = new System.Drawing.Point(242, 49);
            this.btnWifi.Name = "btnWifi";
            this.btnWifi.Size = new System.Drawing.Size(63, 21);
            this.btnWifi.TabIndex = 9;
            this.btnWifi.Text = "btnWifi";
            this.btnWifi.UseVisualStyleBackColor = true;
            this.btnWifi.Click += new System.EventHandler(this.btnWifi_Click);
            // 
            // txtboxWifisecurity
            // 
            this.txtboxWifisecurity.Enabled = false;
            this.txtboxWifisecurity.Location = new System.Drawing.Point(104, 100);
            this.txtboxWifisecurity.Name = "txtboxWifisecurity";
            this.txtboxWifisecurity.Size = new System.Drawing.Size(120, 19);
            this.txtboxWifisecurity.TabIndex = 12;
            this.txtboxWifisecurity.Visible = false;
            // 
            // txtboxWifipassword
            // 
            this.txtboxWifipassword.Location = new System.Drawing.Point(104, 75);
            this.txtboxWifipassword.Name = "txtboxWifipassword";
            this.txtboxWifipassword.Size = new System.Drawing.Size(120, 19);
            this.txtboxWifipassword.TabIndex = 11;
            // 
            // txtboxWifissid
            // 
            this.txtboxWifissid.Location = new System.Drawing.Point(104, 50);
            this.txtboxWifissid.Name = "txtboxWifissid";
            this.txtboxWifissid.Size = new System.Drawing.Size(120, 19);
            this.txtboxWifissid.TabIndex = 10;
            // 
            // lblWifisecurity
            // 
            this.lblWifisecurity.AutoSize = true;
            this.lblWifisecurity.Enabled = false;
            this.lblWifisecurity.Location = new System.Drawing.Point(12, 103);
            this.lblWifisecurity.Name = "lblWifisecurity";
            this.lblWifisecurity.Size = new System.Drawing.Size(77, 12);
            this.lblWifisecurity.TabIndex = 7;
            this.lblWifisecurity.Text = "lblWifisecurity";
            this.lblWifisecurity.Visible = false;
            // 
            // lblWifipassword
            // 
            this.lblWifipassword.AutoSize = true;
            this.lblWifipassword.Location = new System.Drawing.Point(13, 78);
            this.lblWifipassword.Name = "lblWifipassword";
            this.lblWifipassword.Size = new System.Drawing.Size(84, 12);
            this.lblWifipassword.TabIndex = 6;
            this.lblWifipassword.Text = "lblWifipassword";
            // 
            // lblWifissid
            // 
            this.lblWifissid.AutoSize = true;
            this.lblWifissid.Location = new System.Drawing.Point(13, 53);
            this.lblWifissid.Name = "lblWifissid";
            this.lblWifissid.Size = new System.Drawing.Size(57, 12);
            this.lblWifissid.TabIndex = 5;
            this.lblWifissid.Text = "lblWifissid";
            // 
            // cboPorts
            // 
            this.cboPorts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPorts.FormattingEnabled = true;
            this.cboPorts.Location = new System.Drawing.Point(108, 22);
            this.cboPorts.Name = "cboPorts";
            this.cboPorts.Size = new System.Drawing.Size(79, 20);
            this.cboPorts.TabIndex = 5;
            this.cboPorts.SelectedIndexChanged += new System.EventHandler(this.cboPorts_SelectedIndexChanged);
            this.cboPorts.Click += new System.EventHandler(this.cboPorts_Click);
            // 
            // btnAbout
            // 
            this.btnAbout.Location = new System.Drawing.Point(249, 18);
            this.btnAbout.Name = "btnAbout";
            this.btnAbout.Size = new System.Drawing.Size(80, 29);
            this.btnAbout.TabIndex = 17;
            this.btnAbout.Text = "btnAbout";
            this.btnAbout.UseVisualStyleBackColor = true;
            this.btnAbout.Click += new System.EventHandler(this.btnAbout_Click);
            // 
            // lblPort
            // 
            this.lblPort.AutoSize = true;
            this.lblPort.Location = new System.Drawing.Point(25, 26);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(38, 12);
            this.lblPort.TabIndex = 17;
            this.lblPort.Text = "lblPort";
            // 
            // btnEEAVersionRead
            // 
            this.btnEEAVersionRead.Location = new System.Drawing.Point(242, 15);
            this.btnEEAVersionRead.Name = "btnEEAVersionRead";
            this.btnEEAVersionRead.Size = new System.Drawing.Size(63, 21);
            this.btnEEAVersionRead.TabIndex = 20;
            this.btnEEAVersionRead.Text = "btnEEAVersionRead";
            this.btnEEAVersionRead.UseVisualStyleBackColor = true;
            this.btnEEAVersionRead.Click += new System.EventHandler(this.btnVersionRead_Click);
            // 
            // txtboxEEAversion
            // 
            this.txtboxEEAversion.Location = new System.Drawing.Point(104, 16);
            this.txtboxEEAversion.Name = "txtboxEEAversion";
            this.txtboxEEAversion.Size = new System.Drawing.Size(120, 19);
            this.txtboxEEAversion.TabIndex = 19;
            // 
            // lblEEAVersion
            // 
            this.lblEEAVersion.AutoSize = true;
            this.lblEEAVersion.Location = new System.Drawing.Point(12, 19);
            this.lblEEAVersion.Name = "lblEEAVersion";
            this.lblEEAVersion.Size = new System.Drawing.Size(78, 12);
            this.lblEEAVersion.TabIndex = 18;
            this.lblEEAVersion.Text = "lblEEAVersion";
            // 
            // grpBoxVersion
            // 
            this.grpBoxVersion.Controls.Add(this.btnEEAVersionRead);
            this.grpBoxVersion.Controls.Add(this.txtboxEEAversion);
            this.grpBoxVersion.Controls.Add(this.lblEEAVersion);
            this.grpBoxVersion.Location = new System.Drawing.Point(12, 176);
            this.grpBoxVersion.Name = "grpBoxVersion";
            this.grpBoxVersion.Size = new System.Drawing.Size(317, 45);
            this.grpBoxVersion.TabIndex = 21;
            this.grpBoxVersion.TabStop = false;
            this.grpBoxVersion.Text = "grpBoxVersion";
            // 
            // grpBoxDeviceLog
            // 
            this.grpBoxDeviceLog.Controls.Add(this.lblLogViewer);
            this.grpBoxDeviceLog.Controls.Add(this.btnLogViewer);
            this.grpBoxDeviceLog.Controls.Add(this.lblAllLog);
            this.grpBoxDeviceLog.Controls.Add(this.btnDeleteAllDeviceLog);
            this.grpBoxDeviceLog.Controls.Add(this.btnReadAllDeviceLog);
            this.grpBoxDeviceLog.Location = new System.Drawing.Point(12, 227);
            this.grpBoxDeviceLog.Name = "grpBoxDeviceLog";
            this.grpBoxDeviceLog.Size = new System.Drawing.Size(317, 68);
            this.grpBoxDeviceLog.TabIndex = 22;
            this.grpBoxDeviceLog.TabStop = false;
            this.grpBoxDeviceLog.Text = "grpBoxDeviceLog";
            // 
            // lblLogViewer
            // 
            this.lblLogViewer.AutoSize = true;
            this.lblLogViewer.Location = new System.Drawing.Point(12, 44);
            this.lblLogViewer.Name = "lblLogViewer";
            this.lblLogViewer.Size = new System.Drawing.Size(70, 12);
            this.lblLogViewer.TabIndex = 21;
            this.lblLogViewer.Text = "lblLogViewer";
            // 
            // btnLogViewer
            // 
            this.btnLogViewer.Location = new System.Drawing.Point(242, 40);
            this.btnLogViewer.Name = "btnLogViewer";
            this.btnLogViewer.Size = new System.Drawing.Size(63, 21);
            this.btnLogViewer.TabIndex = 20;
            this.btnLogViewer.Text = "btnLogViewer";
            this.btnLogViewer.UseVisualStyleBackColor = true;
            this.btnLogViewer.Click += new System.EventHandler(this.btnLogViewer_Click);
            // 
            // lblAllLog
            // 
            this.lblAllLog.AutoSize = true;
            this.lblAllLog.Location = new System.Drawing.Point(12, 19);
            this.lblAllLog.Name = "lblAllLog";
            this.lblAllLog.Size = new System.Drawing.Size(49, 12);
            this.lblAllLog.TabIndex = 19;
            this.lblAllLog.Text = "lblAllLog";
            // 
            // btnDeleteAllDeviceLog
            // 
            this.btnDeleteAllDeviceLog.Location = new System.Drawing.Point(242, 15);
            this.btnDeleteAllDeviceLog.Name = "btnDeleteAllDeviceLog";
            this.btnDeleteAllDeviceLog.Size = new System.Drawing.Size(63, 21);
            this.btnDeleteAllDeviceLog.TabIndex = 3;
            this.btnDeleteAllDeviceLog.Text = "btnDeleteAllDeviceLog";
            this.btnDeleteAllDeviceLog.UseVisualStyleBackColor = true;
            this.btnDeleteAllDeviceLog.Click += new System.EventHandler(this.btnDeleteAllDeviceLog_Click);
            // 
            // btnReadAllDeviceLog
            // 
            this.btnReadAllDeviceLog.Location = new System.Drawing.Point(173, 15);
            this.btnReadAllDeviceLog.Name = "btnReadAllDeviceLog";
            this.btnReadAllDeviceLog.Size = new System.Drawing.Size(63, 21);
            this.btnReadAllDeviceLog.TabIndex = 2;
            this.btnReadAllDeviceLog.Text = "btnReadAllDeviceLog";
            this.btnReadAllDeviceLog.UseVisualStyleBackColor = true;
            this.btnReadAllDeviceLog.Click += new System.EventHandler(this.btnReadAllDeviceLog_Click);
            // 
            // grpBoxTerminal
            // 
            this.grpBoxTerminal.Controls.Add(this.lblTerminalViewer);
            this.grpBoxTerminal.Controls.Add(this.btnTermSetRead);
            this.grpBoxTerminal.Controls.Add(this.btnTermSetWrite);
            this.grpBoxTerminal.Controls.Add(this.lblTerminal);
            this.grpBoxTerminal.Controls.Add(this.radioTermOff);
            this.grpBoxTerminal.Controls.Add(this.radioTermOn);
            this.grpBoxTerminal.Controls.Add(this.btnTerminalViewer);
            this.grpBoxTerminal.Location = new System.Drawing.Point(12, 301);
            this.grpBoxTerminal.Name = "grpBoxTerminal";
            this.grpBoxTerminal.Size = new System.Drawing.Size(317, 69);
            this.grpBoxTerminal.TabIndex = 22;
            this.grpBoxTerminal.TabStop = false;
            this.grpBoxTerminal.Text = "grpBoxTerminal";
            // 
            // lblTerminalViewer
            // 
            this.lblTerminalViewer.AutoSize = true;
            this.lblTerminalViewer.Location = new System.Drawing.Point(12, 44);
            this.lblTerminalViewer.Name = "lblTerminalViewer";
            this.lblTerminalViewer.Size = new System.Drawing.Size(96, 12);
            this.lblTerminalViewer.TabIndex = 22;
            this.lblTerminalViewer.Text = "lblTerminalViewer";
            // 
            // btnTermSetRead
            // 
            this.btnTermSetRead.Location = new System.Drawing.Point(173, 15);
            this.btnTermSetRead.Name = "btnTermSetRead";
            this.btnTermSetRead.Size = new System.Drawing.Size(63, 21);
            this.btnTermSetRead.TabIndex = 25;
            this.btnTermSetRead.Text = "btnTermSetRead";
            this.btnTermSetRead.UseVisualStyleBackColor = true;
            this.btnTermSetRead.Click += new System.EventHandler(this.btnTermSetRead_Click);
            // 
            // btnTermSetWrite
            // 
            this.btnTermSetWrite.Location = new System.Drawing.Point(242, 15);
            this.btnTermSetWrite.Name = "btnTermSetWrite";
            this.btnTermSetWrite.Size = new System.Drawing.Size(63, 21);
            this.btnTermSetWrite.TabIndex = 24;
            this.btnTermSetWrite.Text = "btnTermSetWrite";
            this.btnTermSetWrite.UseVisualStyleBackColor = true;
            this.btnTermSetWrite.Click += new System.EventHandler(this.btnTermSetWrite_Click);
            // 
            // lblTerminal
            // 
            this.lblTerminal.AutoSize = true;
            this.lblTerminal.Location = new System.Drawing.Point(12, 19);
            this.lblTerminal.Name = "lblTerminal";
            this.lblTerminal.Size = new System.Drawing.Size(61, 12);
            this.lblTerminal.TabIndex = 23;
            this.lblTerminal.Text = "lblTerminal";
            // 
            // radioTermOff
            // 
            this.radioTermOff.AutoSize = true;
            this.radioTermOff.Location = new System.Drawing.Point(124, 17);
            this.radioTermOff.Name = "radioTermOff";
            this.radioTermOff.Size = new System.Drawing.Size(90, 16);
            this.radioTermOff.TabIndex = 22;
            this.radioTermOff.Text = "radioTermOff";
            this.radioTermOff.UseVisualStyleBackColor = true;
            // 
            // radioTermOn
            // 
            this.radioTermOn.AutoSize = true;
            this.radioTermOn.Location = new System.Drawing.Point(73, 17);
            this.radioTermOn.Name = "radioTermOn";
            this.radioTermOn.Size = new System.Drawing.Size(88, 16);
            this.radioTermOn.TabIndex = 21;
            this.radioTermOn.Text = "radioTermOn";
            this.radioTermOn.UseVisualStyleBackColor = true;
            // 
            // btnTerminalViewer
            // 
            this.btnTerminalViewer.Location = new System.Drawing.Point(242, 40);
            this.btnTerminalViewer.Name = "btnTerminalViewer";
            this.btnTerminalViewer.Size = new System.Drawing.Size(63, 21);
            this.btnTerminalViewer.TabIndex = 20;
            this.btnTerminalViewer.Text = "btnTerminalViewer";
            this.btnTerminalViewer.UseVisualStyleBackColor = true;
            this.btnTerminalViewer.Click += new System.EventHandler(this.btnTerminalViewer_Click);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(341, 381);
            this.Controls.Add(this.grpBoxTerminal);
            this.Controls.Add(this.grpBoxDeviceLog);
            this.Controls.Add(this.grpBoxVersion);
            this.Controls.Add(this.lblPort);
            this.Controls.Add(this.btnAbout);
            this.Controls.Add(this.cboPorts);
            this.Controls.Add(this.grpboxWifiSettings);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmMain";
            this.Text = "frmMain";
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.grpboxWifiSettings.ResumeLayout(false);
            this.grpboxWifiSettings.PerformLayout();
            this.grpBoxVersion.ResumeLayout(false);
            this.grpBoxVersion.PerformLayout();
            this.grpBoxDeviceLog.ResumeLayout(false);
            this.grpBoxDeviceLog.PerformLayout();
            this.grpBoxTerminal.ResumeLayout(false);
            this.grpBoxTerminal.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.GroupBox grpboxWifiSettings;
        private System.Windows.Forms.Label lblWifisecurity;
        private System.Windows.Forms.Label lblWifipassword;
        private System.Windows.Forms.Label lblWifissid;
        private System.Windows.Forms.TextBox txtboxWifisecurity;
        private System.Windows.Forms.TextBox txtboxWifipassword;
        private System.Windows.Forms.TextBox txtboxWifissid;
        private System.Windows.Forms.Button btnWifi;
        private System.Windows.Forms.RadioButton radioWrite;
        private System.Windows.Forms.RadioButton radioRead;
        private System.Windows.Forms.ComboBox cboPorts;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.Button btnAbout;
        private System.Windows.Forms.Label lblRWmode;
        private System.Windows.Forms.Button btnEEAVersionRead;
        private System.Windows.Forms.TextBox txtboxEEAversion;
        private System.Windows.Forms.Label lblEEAVersion;
        private System.Windows.Forms.GroupBox grpBoxVersion;
        private System.Windows.Forms.GroupBox grpBoxDeviceLog;
        private System.Windows.Forms.Button btnDeleteAllDeviceLog;
        private System.Windows.Forms.Button btnReadAllDeviceLog;
        private System.Windows.Forms.Label lblAllLog;
        private System.Windows.Forms.Button btnLogViewer;
        private System.Windows.Forms.GroupBox grpBoxTerminal;
        private System.Windows.Forms.Button btnTerminalViewer;
        private System.Windows.Forms.Label lblTerminal;
        private System.Windows.Forms.RadioButton radioTermOff;
        private System.Windows.Forms.RadioButton radioTermOn;
        private System.Windows.Forms.Button btnTermSetRead;
        private System.Windows.Forms.Button btnTermSetWrite;
        private System.Windows.Forms.Label lblLogViewer;
        private System.Windows.Forms.Label lblTerminalViewer;
    }
}
