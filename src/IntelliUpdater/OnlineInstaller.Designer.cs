namespace IntelliUpdater
{
    partial class OnlineInstaller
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
            this.components = new System.ComponentModel.Container();
            this.tbPath = new System.Windows.Forms.TextBox();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lblDbUpgrade = new System.Windows.Forms.Label();
            this.pbUpgradingDb = new System.Windows.Forms.PictureBox();
            this.lblInstalling = new System.Windows.Forms.Label();
            this.pbInstallingFiles = new System.Windows.Forms.PictureBox();
            this.lblDownloading = new System.Windows.Forms.Label();
            this.pbDownloading = new System.Windows.Forms.PictureBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.btnStart = new System.Windows.Forms.Button();
            this.folderBrowser = new System.Windows.Forms.FolderBrowserDialog();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblTimeInfo = new System.Windows.Forms.Label();
            this.timerTimeRefresh = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pbUpgradingDb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbInstallingFiles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDownloading)).BeginInit();
            this.SuspendLayout();
            // 
            // tbPath
            // 
            this.tbPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbPath.BackColor = System.Drawing.SystemColors.Window;
            this.tbPath.Location = new System.Drawing.Point(34, 32);
            this.tbPath.Name = "tbPath";
            this.tbPath.Size = new System.Drawing.Size(408, 20);
            this.tbPath.TabIndex = 0;
            this.tbPath.Text = "C:\\Program files\\elbeRio\\Intellect";
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar1.Location = new System.Drawing.Point(32, 197);
            this.progressBar1.Maximum = 1000;
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(454, 23);
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar1.TabIndex = 13;
            // 
            // lblDbUpgrade
            // 
            this.lblDbUpgrade.AutoSize = true;
            this.lblDbUpgrade.Font = new System.Drawing.Font("Segoe UI", 12.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblDbUpgrade.Location = new System.Drawing.Point(72, 156);
            this.lblDbUpgrade.Name = "lblDbUpgrade";
            this.lblDbUpgrade.Size = new System.Drawing.Size(208, 23);
            this.lblDbUpgrade.TabIndex = 12;
            this.lblDbUpgrade.Text = "<tworzenie bazy danych>";
            // 
            // pbUpgradingDb
            // 
            this.pbUpgradingDb.Location = new System.Drawing.Point(34, 149);
            this.pbUpgradingDb.Name = "pbUpgradingDb";
            this.pbUpgradingDb.Size = new System.Drawing.Size(32, 32);
            this.pbUpgradingDb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbUpgradingDb.TabIndex = 11;
            this.pbUpgradingDb.TabStop = false;
            // 
            // lblInstalling
            // 
            this.lblInstalling.AutoSize = true;
            this.lblInstalling.Font = new System.Drawing.Font("Segoe UI", 12.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblInstalling.Location = new System.Drawing.Point(72, 118);
            this.lblInstalling.Name = "lblInstalling";
            this.lblInstalling.Size = new System.Drawing.Size(253, 23);
            this.lblInstalling.TabIndex = 10;
            this.lblInstalling.Text = "<instalowanie plików na dysku>";
            // 
            // pbInstallingFiles
            // 
            this.pbInstallingFiles.Location = new System.Drawing.Point(34, 111);
            this.pbInstallingFiles.Name = "pbInstallingFiles";
            this.pbInstallingFiles.Size = new System.Drawing.Size(32, 32);
            this.pbInstallingFiles.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbInstallingFiles.TabIndex = 9;
            this.pbInstallingFiles.TabStop = false;
            // 
            // lblDownloading
            // 
            this.lblDownloading.AutoSize = true;
            this.lblDownloading.Font = new System.Drawing.Font("Segoe UI", 12.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblDownloading.Location = new System.Drawing.Point(72, 80);
            this.lblDownloading.Name = "lblDownloading";
            this.lblDownloading.Size = new System.Drawing.Size(385, 23);
            this.lblDownloading.TabIndex = 8;
            this.lblDownloading.Text = "<pobieranie najnowszej wersji oprogramowania>";
            // 
            // pbDownloading
            // 
            this.pbDownloading.Location = new System.Drawing.Point(34, 73);
            this.pbDownloading.Name = "pbDownloading";
            this.pbDownloading.Size = new System.Drawing.Size(32, 32);
            this.pbDownloading.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbDownloading.TabIndex = 7;
            this.pbDownloading.TabStop = false;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowse.Location = new System.Drawing.Point(448, 32);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(69, 20);
            this.btnBrowse.TabIndex = 14;
            this.btnBrowse.Text = "<zmień>";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // btnStart
            // 
            this.btnStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStart.Location = new System.Drawing.Point(523, 32);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(69, 20);
            this.btnStart.TabIndex = 15;
            this.btnStart.Text = "<start>";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // lblVersion
            // 
            this.lblVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblVersion.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.lblVersion.Location = new System.Drawing.Point(477, 172);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(34, 16);
            this.lblVersion.TabIndex = 16;
            this.lblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblVersion.MouseEnter += new System.EventHandler(this.lblVersion_MouseEnter);
            this.lblVersion.MouseLeave += new System.EventHandler(this.lblVersion_MouseLeave);
            // 
            // lblTimeInfo
            // 
            this.lblTimeInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTimeInfo.AutoEllipsis = true;
            this.lblTimeInfo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblTimeInfo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblTimeInfo.Image = global::IntelliUpdater.Properties.Resources.TimeLeft;
            this.lblTimeInfo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTimeInfo.Location = new System.Drawing.Point(492, 197);
            this.lblTimeInfo.Name = "lblTimeInfo";
            this.lblTimeInfo.Size = new System.Drawing.Size(100, 23);
            this.lblTimeInfo.TabIndex = 17;
            this.lblTimeInfo.Text = "      N/A";
            this.lblTimeInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTimeInfo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblTimeInfo_MouseDown);
            // 
            // timerTimeRefresh
            // 
            this.timerTimeRefresh.Interval = 50;
            this.timerTimeRefresh.Tick += new System.EventHandler(this.timerTimeRefresh_Tick);
            // 
            // OnlineInstaller
            // 
            this.AcceptButton = this.btnStart;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(623, 247);
            this.Controls.Add(this.lblTimeInfo);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.lblDbUpgrade);
            this.Controls.Add(this.pbUpgradingDb);
            this.Controls.Add(this.lblInstalling);
            this.Controls.Add(this.pbInstallingFiles);
            this.Controls.Add(this.lblDownloading);
            this.Controls.Add(this.pbDownloading);
            this.Controls.Add(this.tbPath);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "OnlineInstaller";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Online Installer";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnlineInstaller_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.pbUpgradingDb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbInstallingFiles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDownloading)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox tbPath;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label lblDbUpgrade;
        private System.Windows.Forms.PictureBox pbUpgradingDb;
        private System.Windows.Forms.Label lblInstalling;
        private System.Windows.Forms.PictureBox pbInstallingFiles;
        private System.Windows.Forms.Label lblDownloading;
        private System.Windows.Forms.PictureBox pbDownloading;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.FolderBrowserDialog folderBrowser;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.Timer timerTimeRefresh;
        private System.Windows.Forms.Label lblTimeInfo;
    }
}
