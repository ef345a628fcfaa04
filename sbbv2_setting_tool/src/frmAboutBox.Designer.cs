namespace sbbv2_setting_tool
{
    partial class frmAboutBox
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
            this.lblAppName = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblVersionValue = new System.Windows.Forms.Label();
            this.lblCompanyName = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.txtboxDescription = new System.Windows.Forms.TextBox();
            this.lblManual = new System.Windows.Forms.Label();
            this.linkLabelManual = new System.Windows.Forms.LinkLabel();
            this.lblReleaseNote = new System.Windows.Forms.Label();
            this.linkLabelReleaseNote = new System.Windows.Forms.LinkLabel();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblAppName
            // 
            this.lblAppName.AutoSize = true;
            this.lblAppName.Location = new System.Drawing.Point(12, 12);
            this.lblAppName.Name = "lblAppName";
            this.lblAppName.Size = new System.Drawing.Size(63, 12);
            this.lblAppName.TabIndex = 0;
            this.lblAppName.Text = "lblAppName";
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.Location = new System.Drawing.Point(12, 36);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(54, 12);
            this.lblVersion.TabIndex = 1;
            this.lblVersion.Text = "lblVersion";
            // 
            // lblVersionValue
            // 
            this.lblVersionValue.AutoSize = true;
            this.lblVersionValue.Location = new System.Drawing.Point(110, 36);
            this.lblVersionValue.Name = "lblVersionValue";
            this.lblVersionValue.Size = new System.Drawing.Size(84, 12);
            this.lblVersionValue.TabIndex = 2;
            this.lblVersionValue.Text = "lblVersionValue";
            // 
            // lblCompanyName
            // 
            this.lblCompanyName.AutoSize = true;
            this.lblCompanyName.Location = new System.Drawing.Point(12, 60);
            this.lblCompanyName.Name = "lblCompanyName";
            this.lblCompanyName.Size = new System.Drawing.Size(90, 12);
            this.lblCompanyName.TabIndex = 3;
            this.lblCompanyName.Text = "lblCompanyName";
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(12, 84);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(72, 12);
            this.lblDescription.TabIndex = 4;
            this.lblDescription.Text = "lblDescription";
            // 
            // txtboxDescription
            // 
            this.txtboxDescription.Location = new System.Drawing.Point(110, 84);
            this.txtboxDescription.Multiline = true;
            this.txtboxDescription.Name = "txtboxDescription";
            this.txtboxDescription.ReadOnly = true;
            this.txtboxDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtboxDescription.Size = new System.Drawing.Size(260, 80);
            this.txtboxDescription.TabIndex = 5;
            this.txtboxDescription.TabStop = false;
            this.txtboxDescription.Text = "txtboxDescription";
            // 
            // lblManual
            // 
            this.lblManual.AutoSize = true;
            this.lblManual.Location = new System.Drawing.Point(12, 176);
            this.lblManual.Name = "lblManual";
            this.lblManual.Size = new System.Drawing.Size(52, 12);
            this.lblManual.TabIndex = 6;
            this.lblManual.Text = "lblManual";
            // 
            // linkLabelManual
            // 
            this.linkLabelManual.AutoSize = true;
            this.linkLabelManual.Location = new System.Drawing.Point(110, 176);
            this.linkLabelManual.Name = "linkLabelManual";
            this.linkLabelManual.Size = new System.Drawing.Size(84, 12);
            this.linkLabelManual.TabIndex = 7;
            this.linkLabelManual.TabStop = true;
            this.linkLabelManual.Text = "linkLabelManual";
            this.linkLabelManual.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelDocument_LinkClicked);
            // 
            // lblReleaseNote
            // 
            this.lblReleaseNote.AutoSize = true;
            this.lblReleaseNote.Location = new System.Drawing.Point(12, 200);
            this.lblReleaseNote.Name = "lblReleaseNote";
            this.lblReleaseNote.Size = new System.Drawing.Size(78, 12);
            this.lblReleaseNote.TabIndex = 8;
            this.lblReleaseNote.Text = "lblReleaseNote";
            // 
            // linkLabelReleaseNote
            // 
            this.linkLabelReleaseNote.AutoSize = true;
            this.linkLabelReleaseNote.Location = new System.Drawing.Point(110, 200);
            this.linkLabelReleaseNote.Name = "linkLabelReleaseNote";
            this.linkLabelReleaseNote.Size = new System.Drawing.Size(110, 12);
            this.linkLabelReleaseNote.TabIndex = 9;
            this.linkLabelReleaseNote.TabStop = true;
            this.linkLabelReleaseNote.Text = "linkLabelReleaseNote";
            this.linkLabelReleaseNote.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelDocument_LinkClicked);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(295, 226);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 10;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // frmAboutBox
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(382, 261);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.linkLabelReleaseNote);
            this.Controls.Add(this.lblReleaseNote);
            this.Controls.Add(this.linkLabelManual);
            this.Controls.Add(this.lblManual);
            this.Controls.Add(this.txtboxDescription);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.lblCompanyName);
            this.Controls.Add(this.lblVersionValue);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lblAppName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAboutBox";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmAboutBox";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblAppName;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.Label lblVersionValue;
        private System.Windows.Forms.Label lblCompanyName;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.TextBox txtboxDescription;
        private System.Windows.Forms.Label lblManual;
        private System.Windows.Forms.LinkLabel linkLabelManual;
        private System.Windows.Forms.Label lblReleaseNote;
        private System.Windows.Forms.LinkLabel linkLabelReleaseNote;
        private System.Windows.Forms.Button btnOK;
    }
}
