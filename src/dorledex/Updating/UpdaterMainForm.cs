/*
 * Updater window: it shows three stages (download, file install, database upgrade) with status
 * icons, a progress bar scaled 0 to 1000 and a clickable time label, and it implements IUpdaterGUI
 * so Updater can drive it from other threads. On load it either rolls back an interrupted install
 * found through recovery.log or checks the pass argument over the pipe, reads language and user
 * IDs and starts Updater.InstallLastUpdate. While a stage is Processing, a timer refreshes the
 * time label, the bar and the taskbar progress from the TimeEstimater. Closing is refused during
 * installation, and after success the main executable is started again.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Drawing;
using System.Security.Permissions;
using System.ComponentModel;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using dorledex.Core;
using IntelliUpdater;
using IntelliUpdater.Properties;
using Microsoft.WindowsAPICodePack.Taskbar;
using System.Runtime.CompilerServices;
using System.Threading;


namespace dorledex.Updating
{
	public class UpdaterMainForm : Form, IUpdaterGUI
	{
		/// <summary>
		/// Set from the first argument when it does not start with '/'; sent over the pipe to be
		/// checked.
		/// </summary>
		string pass;
		PipeToIntellect pipe;
		string[] args;
		/// <summary>
		/// Set by EndUpdate; OnClosed starts the main executable only when it is true.
		/// </summary>
		private bool RunIntellect = false;
		private TimeEstimater estimater;
		/// <summary>
		/// Selects which time figure lblTimeInfo shows; clicking the label cycles it.
		/// </summary>
		private IntelliUpdater.Info info = IntelliUpdater.Info.TimeLeft;

		private IContainer components = null;
		private PictureBox pbDownloading;
		private Label lblDownloading;
		private Label lblInstalling;
		private PictureBox pbInstallingFiles;
		private Label lblDbUpgrade;
		private PictureBox pbUpgradingDb;
		private ProgressBar progressBar1;
		private Label lblVersion;
		private Label lblTimeInfo;
		private System.Windows.Forms.Timer timerTimeRefresh;

		/// <summary>
		/// When GetExistingFont returns a face, the three stage labels use it at the size it leaves
		/// in size, with charset 238.
		/// </summary>
		public UpdaterMainForm() {
			InitializeComponent();
			try {
				float size = 14.25F;
				string face = OnlineInstaller.GetExistingFont(
					"Segoe UI : 12.75F, Nina : 14.25F, MS Outlook : 13.25F, Segoe Condensed : 14.25F, Arial : 12.75F",
					ref size);

				if (face != null) {
					lblDownloading.Font = lblInstalling.Font = 
					lblDbUpgrade.Font = new Font(face, size, FontStyle.Regular, GraphicsUnit.Point, 238);
				}

				// Moves the labels so their vertical centres sit one pixel above the picture box
				// centres. With designer sizes, the box centre is 23 + 16 = 39 and the label
				// centre is 30 + 11 = 41, so the offset is -3.
				int newOffsetY = pbDownloading.Top + pbDownloading.Height / 2 -
					(lblDownloading.Top + lblDownloading.Height / 2) - 1;

				foreach (Control control in new Control[] { lblDownloading, lblInstalling, lblDbUpgrade }) {
					control.Top += newOffsetY;
				}
			}
			catch (Exception) {
				if (Debugger.IsAttached)
					Debugger.Break();
			}

			lblDownloading.Text = DB.GetText(8598, "Downloading latest update");
			lblInstalling.Text = DB.GetText(8599, "Updating files");
			lblDbUpgrade.Text = DB.GetText(8600, "Updating database");

			foreach (Operation op in Enum.GetValues(typeof(Operation)))
				SetOperationStatus(op, OperationState.Unknown);
			estimater = new TimeEstimater(0, 0)
			{
				ThrowExceptions = true
			};
		}
		public UpdaterMainForm(string[] args)
			: this() {
			this.args = args;
		}

		#region Form events
		void MainForm_Load(object sender, EventArgs e) {
			// Recovery runs on an explicit /recover, or with no arguments when recovery.log
			// exists; any other start needs a pass and an open pipe.
			if (args.Length > 0 && !args[0].StartsWith("/"))
				pass = args[0];

			if ((args.Length > 0 && args[0] == "/recover") ||
				((args.Length == 0) && File.Exists(Updater.LocalPath + "recovery.log"))) 
			{
				if (File.Exists(Updater.LocalPath + "recovery.log")) Recover(false);
				else {
					MessageBox(DB.GetText(8595, "File recovery.log not found!"));
					Close();
				}
			}
			else {
				pipe = null;
				// The pipe is opened only when pass is set; if either is missing, the form closes.
				if (pass == null || (pipe = PipeToIntellect.Open()) == null) {
					MessageBox(DB.GetText(8594, "This application is started automatically from the main application and cannot be run separately."));
					Close();
				}
				else if (pipe.Send("bileciki do kontroli\r\n" + pass) != "siemka ziooom") {
					// Reached when the reply to the pass check differs from the expected text.
					MessageBox(DB.GetText(8612, "Error communicating with main application (2)."),
						"IntelliUpdater", MessageBoxButtons.OK, MessageBoxIcon.Error);
					Close();
				}
				else {
					// Each reply is used only when it starts with the expected prefix; the number
					// after the prefix and one separator character becomes DB.LID or DB.UID.
					// Otherwise the value is left unchanged.
					string r = pipe.Send("wystaw język");
					if (r.StartsWith("AAAAA!"))
						DB.LID = int.Parse(r.Substring(7));
					r = pipe.Send("who's the bad madafaka?");
					if (r.StartsWith("koleś nr"))
						DB.UID = int.Parse(r.Substring(9));

					lblTimeInfo.Enabled = true;
					UpdateTimeLabelIcon();

					// A recovery.log left by an earlier run is rolled back with try_again true in
					// place of a fresh install.
					if (File.Exists(Updater.LocalPath + "recovery.log")) Recover(true);
					else Updater.InstallLastUpdate(this, false, pipe, Updater.ClientInfoFromDb);
				}
			}
		}
		#endregion

		#region Recovery
		/// <summary>
		/// Cancel closes the form and returns null. Otherwise the rollback runs on a new thread;
		/// its inputs are read here and packed into an object array in the order RecoverThread
		/// unpacks them.
		/// </summary>
		Thread Recover(bool try_again) {
			if (MessageBox(DB.GetText(8596, "Unsuccessful installation detected.\r\nSetup will now rollback the changes to file system made by this process."), "IntelliUpdater",
				MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK) 
			{
				Close();
				return null;
			}
			else {
				Thread th = new Thread(RecoverThread);
				th.Name = "IntelliUpdater recovery thread";
				th.Start(new object[] { 
					try_again, 
					Updater.ClientInfoFromDb,
					Updater.CurrentDownloadsPath 
				});
				return th;
			}
		}
		void RecoverThread(object arg) {
			bool try_again = (bool)((arg as object[])[0]);
			ClientInfo clinfo = (ClientInfo)((arg as object[])[1]);
			string dir = (string)((arg as object[])[2]);
			try {
				Updater.SetOperationStatus(this, Operation.UpgradingDb, OperationState.Unknown);
				Updater.SetOperationStatus(this, Operation.InstallingFiles, OperationState.Processing);
				// The current bar position divided by 1000 gives the starting fraction passed to
				// the rollback.
				Updater.RollbackUpdate(this, progressBar1.Value / 1000f, try_again, pipe, clinfo, dir);
			}
			catch (Exception ex) {
				Updater.SetOperationStatus(this, Operation.Downloading, OperationState.Unknown);
				Updater.SetOperationStatus(this, Operation.InstallingFiles, OperationState.Error);

				// MessageBox moves itself to the form's thread, and the clipboard copy is run
				// there through Invoke, since this is a worker thread.
				MessageBox(DB.GetText(8597, "An error occured while trying to rollback changes. Error details (will be copied to the clipboard):\r\n\r\n{0}", ex.ToString()));
				this.Invoke(new Updater.CopyToClipboardDelegate(Updater.CopyToClipboard), ex.ToString());
			}
		}
		#endregion

		#region IUpdaterGUI Members
		/// <summary>
		/// Processing starts the refresh timer, Completed and Error stop it, and other states leave
		/// it as it is. Only a stage in Processing gets a bold label. Update repaints at once
		/// instead of waiting for the message loop.
		/// </summary>
		public void SetOperationStatus(Operation op, OperationState state) {
			PictureBox pb;
			Label lbl;
			switch (op) {
				case Operation.Downloading:
					pb = pbDownloading;
					lbl = lblDownloading;
					break;

				case Operation.InstallingFiles:
					pb = pbInstallingFiles;
					lbl = lblInstalling;
					break;

				case Operation.UpgradingDb:
					pb = pbUpgradingDb;
					lbl = lblDbUpgrade;
					break;

				default:
					throw new NotImplementedException("Unsuported operation: " + op);
			}

			switch (state) {
				case OperationState.Unknown: 
					pb.Image = Resources.Unknown;
					break;

				case OperationState.NotNeeded:
					pb.Image = Resources.NotNeeded;
					break;

				case OperationState.Waiting:
					pb.Image = Resources.Waiting;
					break;

				case OperationState.Processing:
					pb.Image = Resources.Processing;
					timerTimeRefresh.Start();
					break;

				case OperationState.Completed:
					pb.Image = Resources.Completed;
					timerTimeRefresh.Stop();
					break;

				case OperationState.Error:
					pb.Image = Resources.Error;
					timerTimeRefresh.Stop();
					break;

				case OperationState.Warning:
					pb.Image = Resources.Warning;
					break;

				default:
					throw new NotImplementedException("Unsuported operation state: " + state);
			}

			lbl.Font = new Font(lbl.Font, state == OperationState.Processing ? FontStyle.Bold : FontStyle.Regular);

			Update();
		}
		/// <summary>
		/// Only the download label changes, whatever op is; a null info drops the bracketed suffix.
		/// </summary>
		public void SetOperationInfo(Operation op, string info) {
			lblDownloading.Text = DB.GetText(8598, "Downloading latest update") + (info != null ? "  (" + info + ")" : "");
		}
		/// <summary>
		/// NaN switches to marquee. Otherwise the value is written only at 0, at 1 or during
		/// rollback, because the timer sets it from the estimator during installation. For example,
		/// 0.5 outside rollback leaves the bar as it is, while 1 sets it to 1000 and clears taskbar
		/// progress.
		/// </summary>
		public void SetProgressBar(float state) {
			if (float.IsNaN(state))
				progressBar1.Style = ProgressBarStyle.Marquee;
			else {
				progressBar1.Style = ProgressBarStyle.Continuous;

				if (state == 0 || state == 1 || Updater.IsRollbackingNow) {
					progressBar1.Value = (int)(state * 1000);

					if (state == 1 || (state == 0 && Updater.IsRollbackingNow))
						if (TaskbarManager.IsPlatformSupported) TaskbarManager.Instance.SetProgressState(TaskbarProgressBarState.NoProgress);
				}
			}
			Update();
		}
		/// <summary>
		/// On success the FormClosing handler is removed so Close is not cancelled by the
		/// installing check. The window is repainted, shown for one second and then closed. On
		/// failure it stays open, showing the finish time.
		/// </summary>
		public void EndUpdate(bool success, string error) {
			timerTimeRefresh.Stop();
			progressBar1.Style = ProgressBarStyle.Continuous;

			if (pipe != null && pipe.IsOpen) {
				try { pipe.Close(); }
				catch { }
			}

			RunIntellect = success;

			lblTimeInfo.Image = Resources.FinishTime;
			lblTimeInfo.Text = "      " + DateTime.Now.ToString("HH:mm:ss");
			lblTimeInfo.Enabled = false;

			if (success) {
				progressBar1.Value = 0;
				MessageBox(DB.GetText(9911, "Intellect software was successfully upgraded to the latest version."), "OnlineInstaller", MessageBoxButtons.OK, MessageBoxIcon.Information);
				FormClosing -= Updater_FormClosing;
				Refresh();
				Thread.Sleep(1000);
				Close();
			}
		}

		bool IUpdaterGUI.IsDisposed {
			get { return IsDisposed; }
		}
		#endregion

		#region Event listeners
		TimeEstimater IUpdaterGUI.TimeEstimater {
			get { return estimater; }
		}

		public void MessageBox(string message) {
			MessageBox(message, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
		/// <summary>
		/// Callers on worker threads are sent to the form's thread through Invoke, and the clicked
		/// button is returned.
		/// </summary>
		public DialogResult MessageBox(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) {
			if (InvokeRequired)
				return (DialogResult)Invoke(new Updater.MessageBoxDelegate(MessageBox), message, caption, buttons, icon);
			else return System.Windows.Forms.MessageBox.Show(this, message, caption, buttons, icon);
		}
		#endregion

		#region Layout management

		#region Up left version indicator
		private void lblVersion_MouseEnter(object sender, EventArgs e) {
			// Shows elements 7 and 8 of Updater.UpdaterVersion as integers joined by a dot, only
			// while the mouse is over the label.
			lblVersion.Text = (int)Updater.UpdaterVersion[7] + "." + (int)Updater.UpdaterVersion[8];
		}
		private void lblVersion_MouseLeave(object sender, EventArgs e) {
			lblVersion.Text = "";
		}
		#endregion

		/// <summary>
		/// The bar and the taskbar value use EstimatedProgress scaled to 0 to 1000. While
		/// installing, the taskbar state is Error during rollback, Paused when the estimator is
		/// paused and Normal otherwise; when not installing, it is cleared.
		/// </summary>
		private void timerTimeRefresh_Tick(object sender, EventArgs e) {
			switch (info) {
				case IntelliUpdater.Info.TimeLeft:
					lblTimeInfo.Text = "      " + estimater.EstimatedTimeLeft_Formatted;
					break;
				case IntelliUpdater.Info.FinishHour:
					lblTimeInfo.Text = "      " + estimater.EstimatedFinishTime.ToString("HH:mm:ss");
					break;
				case IntelliUpdater.Info.Passed:
					lblTimeInfo.Text = "      " + estimater.TimePassed_Formatted;
					break;
			}
			progressBar1.Value = (int)(estimater.EstimatedProgress * 1000);

			if (TaskbarManager.IsPlatformSupported) {
				if (Updater.IsInstallingNow) {
					if (Updater.IsRollbackingNow)
						TaskbarManager.Instance.SetProgressState(TaskbarProgressBarState.Error);
					else if (estimater.IsPaused)
						TaskbarManager.Instance.SetProgressState(TaskbarProgressBarState.Paused);
					else TaskbarManager.Instance.SetProgressState(TaskbarProgressBarState.Normal);
				}
				else TaskbarManager.Instance.SetProgressState(TaskbarProgressBarState.NoProgress);

				TaskbarManager.Instance.SetProgressValue((int)(estimater.EstimatedProgress * 1000), 1000);
			}
		}
		private void lblTimeInfo_MouseDown(object sender, MouseEventArgs e) {
			// Moves to the next Info value and wraps to 0 once the numeric value reaches the
			// number of Info values.
			info++;
			if ((int)info >= Enum.GetValues(typeof(IntelliUpdater.Info)).Length)
				info = (Info)0;

			UpdateTimeLabelIcon();
		}
		private void UpdateTimeLabelIcon() {
			switch (info) {
				case IntelliUpdater.Info.TimeLeft:
					lblTimeInfo.Image = Resources.TimeLeft;
					break;
				case IntelliUpdater.Info.FinishHour:
					lblTimeInfo.Image = Resources.FinishTime;
					break;
				case IntelliUpdater.Info.Passed:
					lblTimeInfo.Image = Resources.TimePassed;
					break;
			}
		}

		/// <summary>
		/// While installing, closing is cancelled in every case. During rollback only a warning
		/// appears; otherwise Yes calls Abort. IsInstallingNow is checked again because
		/// installation may end while the dialog is open.
		/// </summary>
		private void Updater_FormClosing(object sender, FormClosingEventArgs e) {
			if (Updater.IsInstallingNow) {

				if (Updater.IsRollbackingNow)
					MessageBox(DB.GetText(10404, "Cannot cancel installation rollbacking.\r\n\r\n" + "It could cause unpredictable problems that could prevent both running and upgrading of the software."), "IntelliUpdater", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				else if (MessageBox(DB.GetText(10405, "Do you really want to cancel the software updating process?"),
						"IntelliUpdater", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
					if (Updater.IsInstallingNow) 
						Updater.Abort();

				e.Cancel = true;
			}
		}
		#endregion

		/// <summary>
		/// The pipe is closed again here for exits where EndUpdate never ran. A failure to start
		/// the main executable is shown, not thrown.
		/// </summary>
		protected override void OnClosed(EventArgs e) {
			base.OnClosed(e);

			if (pipe != null && pipe.IsOpen) {
				try { pipe.Close(); }
				catch { }
			}

			if (RunIntellect) {
				try {
					System.Diagnostics.Process.Start(Path.Combine(Updater.LocalPath, "Intellect.exe"));
				}
				catch (Exception ex) {
					MessageBox(DB.GetText(9910, "Cannot start again the Intellect.\r\n\r\nError message: {0}", ex.Message), "IntelliUpdater",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		#region Designer
		protected override void Dispose(bool disposing) {
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// The bar's Maximum of 1000 matches the 1000 scaling used by SetProgressBar, the timer and
		/// the rollback start fraction.
		/// </summary>
		private void InitializeComponent() {
			components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(UpdaterMainForm));
			pbDownloading = new PictureBox();
			lblDownloading = new Label();
			lblInstalling = new Label();
			pbInstallingFiles = new PictureBox();
			lblDbUpgrade = new Label();
			pbUpgradingDb = new PictureBox();
			progressBar1 = new ProgressBar();
			lblVersion = new Label();
			lblTimeInfo = new Label();
			timerTimeRefresh = new System.Windows.Forms.Timer(components);
			((ISupportInitialize)pbDownloading).BeginInit();
			((ISupportInitialize)pbInstallingFiles).BeginInit();
			((ISupportInitialize)pbUpgradingDb).BeginInit();
			SuspendLayout();

			// pbDownloading
			pbDownloading.Location = new Point(21, 23);
			pbDownloading.Name = "pbDownloading";
			pbDownloading.Size = new Size(32, 32);
			pbDownloading.SizeMode = PictureBoxSizeMode.CenterImage;
			pbDownloading.TabIndex = 0;
			pbDownloading.TabStop = false;

			// lblDownloading
			lblDownloading.AutoSize = true;
			lblDownloading.Font = new Font("Segoe UI", 12.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
			lblDownloading.Location = new Point(59, 30);
			lblDownloading.Name = "lblDownloading";
			lblDownloading.Size = new Size(203, 23);
			lblDownloading.TabIndex = 1;
			lblDownloading.Text = "<pobieranie aktualizacji>";

			// lblInstalling
			lblInstalling.AutoSize = true;
			lblInstalling.Font = new Font("Segoe UI", 12.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
			lblInstalling.Location = new Point(59, 68);
			lblInstalling.Name = "lblInstalling";
			lblInstalling.Size = new Size(360, 23);
			lblInstalling.TabIndex = 3;
			lblInstalling.Text = "<instalowanie nowej wersji oprogramowania>";

			// pbInstallingFiles
			pbInstallingFiles.Location = new Point(21, 61);
			pbInstallingFiles.Name = "pbInstallingFiles";
			pbInstallingFiles.Size = new Size(32, 32);
			pbInstallingFiles.SizeMode = PictureBoxSizeMode.CenterImage;
			pbInstallingFiles.TabIndex = 2;
			pbInstallingFiles.TabStop = false;

			// lblDbUpgrade
			lblDbUpgrade.AutoSize = true;
			lblDbUpgrade.Font = new Font("Segoe UI", 12.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
			lblDbUpgrade.Location = new Point(59, 106);
			lblDbUpgrade.Name = "lblDbUpgrade";
			lblDbUpgrade.Size = new Size(222, 23);
			lblDbUpgrade.TabIndex = 5;
			lblDbUpgrade.Text = "<aktualizacja bazy danych>";

			// pbUpgradingDb
			pbUpgradingDb.Location = new Point(21, 99);
			pbUpgradingDb.Name = "pbUpgradingDb";
			pbUpgradingDb.Size = new Size(32, 32);
			pbUpgradingDb.SizeMode = PictureBoxSizeMode.CenterImage;
			pbUpgradingDb.TabIndex = 4;
			pbUpgradingDb.TabStop = false;

			// progressBar1
			progressBar1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			progressBar1.Location = new Point(21, 149);
			progressBar1.Maximum = 1000;
			progressBar1.Name = "progressBar1";
			progressBar1.Size = new Size(387, 23);
			progressBar1.Style = ProgressBarStyle.Continuous;
			progressBar1.TabIndex = 6;

			// lblVersion
			lblVersion.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			lblVersion.ForeColor = SystemColors.ControlDark;
			lblVersion.Location = new Point(480, 115);
			lblVersion.Name = "lblVersion";
			lblVersion.Size = new Size(34, 16);
			lblVersion.TabIndex = 17;
			lblVersion.TextAlign = ContentAlignment.MiddleRight;
			lblVersion.MouseEnter += lblVersion_MouseEnter;
			lblVersion.MouseLeave += lblVersion_MouseLeave;

			// lblTimeInfo
			lblTimeInfo.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			lblTimeInfo.AutoEllipsis = true;
			lblTimeInfo.BorderStyle = BorderStyle.Fixed3D;
			lblTimeInfo.Cursor = Cursors.Hand;
			lblTimeInfo.Image = Resources.TimeLeft;
			lblTimeInfo.ImageAlign = ContentAlignment.MiddleLeft;
			lblTimeInfo.Location = new Point(414, 149);
			lblTimeInfo.Name = "lblTimeInfo";
			lblTimeInfo.Size = new Size(100, 23);
			lblTimeInfo.TabIndex = 18;
			lblTimeInfo.Text = "      N/A";
			lblTimeInfo.TextAlign = ContentAlignment.MiddleLeft;
			lblTimeInfo.MouseDown += lblTimeInfo_MouseDown;

			// timerTimeRefresh
			timerTimeRefresh.Tick += timerTimeRefresh_Tick;

			// UpdaterMainForm
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(536, 195);
			Controls.Add(lblTimeInfo);
			Controls.Add(lblVersion);
			Controls.Add(progressBar1);
			Controls.Add(lblDbUpgrade);
			Controls.Add(pbUpgradingDb);
			Controls.Add(lblInstalling);
			Controls.Add(pbInstallingFiles);
			Controls.Add(lblDownloading);
			Controls.Add(pbDownloading);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			Icon = (Icon)resources.GetObject("$this.Icon");
			MaximizeBox = false;
			Name = "UpdaterMainForm";
			StartPosition = FormStartPosition.CenterScreen;
			Text = "Intellect Updater";
			FormClosing += Updater_FormClosing;
			Load += MainForm_Load;
			((ISupportInitialize)pbDownloading).EndInit();
			((ISupportInitialize)pbInstallingFiles).EndInit();
			((ISupportInitialize)pbUpgradingDb).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
		#endregion
	}
}
