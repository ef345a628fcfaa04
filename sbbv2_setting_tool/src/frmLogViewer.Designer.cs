namespace sbbv2_setting_tool {
    partial class frmLogViewer {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLogViewer));
            this.btnExportLogs = new System.Windows.Forms.Button();
            this.lstLogFiles = new System.Windows.Forms.ListBox();
            this.lblLogViewer = new System.Windows.Forms.Label();
            this.lblLogFiles = new System.Windows.Forms.Label();
            this.grpboxLogViewer = new System.Windows.Forms.GroupBox();
            this.btnSaveLogView = new System.Windows.Forms.Button();
            this.txtboxLogView = new System.Windows.Forms.TextBox();
            this.grpboxLogViewer.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnExportLogs
            // 
            this.btnExportLogs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExportLogs.Location = new System.Drawing.Point(465, 417);
            this.btnExportLogs.Name = "btnExportLogs";
            this.btnExportLogs.Size = new System.Drawing.Size(117, 20);
            this.btnExportLogs.TabIndex = 0;
            this.btnExportLogs.Text = "btnExportLogs";
            this.btnExportLogs.UseVisualStyleBackColor = true;
            this.btnExportLogs.Visible = false;
            this.btnExportLogs.Click += new System.EventHandler(this.btnExportLogs_Click);
            // 
            // lstLogFiles
            // 
            this.lstLogFiles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstLogFiles.FormattingEnabled = true;
            this.lstLogFiles.ItemHeight = 12;
            this.lstLogFiles.Location = new System.Drawing.Point(526, 44);
            this.lstLogFiles.Name = "lstLogFiles";
            this.lstLogFiles.Size = new System.Drawing.Size(56, 364);
            this.lstLogFiles.TabIndex = 2;
            this.lstLogFiles.SelectedIndexChanged += new System.EventHandler(this.lstLogFiles_SelectedIndexChanged);
            // 
            // lblLogViewer
            // 
            this.lblLogViewer.AutoSize = true;
            this.lblLogViewer.Location = new System.Drawing.Point(15, 18);
            this.lblLogViewer.Name = "lblLogViewer";
            this.lblLogViewer.Size = new System.Drawing.Size(70, 12);
            this.lblLogViewer.TabIndex = 5;
            this.lblLogViewer.Text = "lblLogViewer";
            // 
            // lblLogFiles
            // 
            this.lblLogFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLogFiles.AutoSize = true;
            this.lblLogFiles.Location = new System.Drawing.Point(522, 18);
            this.lblLogFiles.Name = "lblLogFiles";
            this.lblLogFiles.Size = new System.Drawing.Size(60, 12);
            this.lblLogFiles.TabIndex = 6;
            this.lblLogFiles.Text = "lblLogFiles";
            // 
            // grpboxLogViewer
            // 
            this.grpboxLogViewer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpboxLogViewer.Controls.Add(this.btnSaveLogView);
            this.grpboxLogViewer.Controls.Add(this.txtboxLogView);
            this.grpboxLogViewer.Controls.Add(this.lblLogFiles);
            this.grpboxLogViewer.Controls.Add(this.lblLogViewer);
            this.grpboxLogViewer.Controls.Add(this.lstLogFiles);
            this.grpboxLogViewer.Controls.Add(this.btnExportLogs);
            this.grpboxLogViewer.Location = new System.Drawing.Point(10, 6);
            this.grpboxLogViewer.Name = "grpboxLogViewer";
            this.grpboxLogViewer.Size = new System.Drawing.Size(596, 450);
            this.grpboxLogViewer.TabIndex = 7;
            this.grpboxLogViewer.TabStop = false;
            // 
            // btnSaveLogView
            // 
            this.btnSaveLogView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSaveLogView.Location = new System.Drawing.Point(17, 417);
            this.btnSaveLogView.Name = "btnSaveLogView";
            this.btnSaveLogView.Size = new System.Drawing.Size(117, 20);
            this.btnSaveLogView.TabIndex = 10;
            this.btnSaveLogView.Text = "btnSaveLogView";
            this.btnSaveLogView.UseVisualStyleBackColor = true;
            this.btnSaveLogView.Click += new System.EventHandler(this.btnSaveLogView_Click);
            // 
            // txtboxLogView
            // 
            this.txtboxLogView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtboxLogView.BackColor = System.Drawing.SystemColors.Window;
            this.txtboxLogView.Location = new System.Drawing.Point(17, 44);
            this.txtboxLogView.Multiline = true;
            this.txtboxLogView.Name = "txtboxLogView";
            this.txtboxLogView.ReadOnly = true;
            this.txtboxLogView.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtboxLogView.Size = new System.Drawing.Size(503, 364);
            this.txtboxLogView.TabIndex = 8;
            this.txtboxLogView.Text = "txtboxLogView";
            // 
            // frmLogViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(618, 462);
            this.Controls.Add(this.grpboxLogViewer);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmLogViewer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmLogViewer";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmLogViewer_FormClosing);
            this.Load += new System.EventHandler(this.frmLogViewer_Load);
            this.grpboxLogViewer.ResumeLayout(false);
            this.grpboxLogViewer.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button btnExportLogs;
        private System.Windows.Forms.ListBox lstLogFiles;
        private System.Windows.Forms.Label lblLogViewer;
        private System.Windows.Forms.Label lblLogFiles;
        private System.Windows.Forms.GroupBox grpboxLogViewer;
        private System.Windows.Forms.TextBox txtboxLogView;
        private System.Windows.Forms.Button btnSaveLogView;
    }
}
