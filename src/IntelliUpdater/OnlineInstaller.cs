/*
 * Drives a Windows Forms online installer that collects a target folder and a database connection,
 * then hands itself to Updater.InstallLastUpdate as the IUpdaterGUI that the install reports back
 * to. Updater calls SetOperationStatus, SetProgressBar and EndUpdate, and it shares the
 * TimeEstimater exposed through the IUpdaterGUI.TimeEstimater property. While any operation is
 * Processing, a 50 ms timer reads that estimater to refresh the time label, the progress bar and
 * the taskbar progress. Updater.LocalPath is set from the path box before the install starts, and
 * both assembly resolution and the created shortcuts read it. Closing the form during an install
 * is always cancelled, after optionally asking Updater to abort.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using dorledex.Core.AdoDb;
using Microsoft.WindowsAPICodePack.Taskbar;
using IWshRuntimeLibrary;
using System.Reflection;
using dorledex.Core;
using dorledex.Updating;
using System.Diagnostics;
using System.Globalization;
using dorledex.Core.Types;

namespace IntelliUpdater
{
    /// <summary>What the time label of both forms shows; a click moves to the next.</summary>
    public enum Info { TimeLeft, FinishHour, Passed };

    public partial class OnlineInstaller : Form, IUpdaterGUI
    {
        /// <summary>
        /// Compared with the path box in btnStart_Click: only this exact path is created
        /// automatically when missing; any other missing path is rejected.
        /// </summary>
        private string default_path;
        /// <summary>
        /// Handed out through IUpdaterGUI.TimeEstimater and read on every timer tick for the time
        /// text and the progress value.
        /// </summary>
        private TimeEstimater estimater;
        /// <summary>
        /// Which value the time label shows; cycled by clicking the label and read by the timer
        /// tick and UpdateTimeLabelIcon.
        /// </summary>
        private Info info = Info.TimeLeft;

        public OnlineInstaller()
        {
            InitializeComponent();

            try
            {
                // use the first font from the list that is installed
                float fsize = 14.25f;
                // Each entry is "name : size"; the first installed family wins and its size is
                // written back into fsize. If none is installed, the designer fonts stay.
                string selectedFont = GetExistingFont("Segoe UI : 12.75F, Nina : 14.25F, MS Outlook : 13.25F, Segoe Condensed : 14.25F, Arial : 12.75F", ref fsize);

                if (selectedFont != null)
                {
                    // 238 is the GDI character set byte the designer fonts already use, so the
                    // font change keeps it.
                    lblDownloading.Font = lblInstalling.Font =
                            lblDbUpgrade.Font = new Font(selectedFont, fsize, FontStyle.Regular, GraphicsUnit.Point, 238);
                }

                // correct messy text wrapping from different fonts
                int adjust = pbDownloading.Top + pbDownloading.Height / 2 - (lblDownloading.Top + lblDownloading.Height / 2) - 1;
                // The offset centres the labels on their 32 px icons, one pixel higher. With the
                // designer values the icon centre is 73+16=89 and the label centre is 80+11=91, so
                // adjust = 89-91-1 = -3. All three rows use the same label-to-icon spacing of 7
                // px, so a single offset fits each of them.
                foreach (Control c in new Control[] { lblDownloading, lblInstalling, lblDbUpgrade })
                    c.Top += adjust;
            }
            catch (Exception) { if (Debugger.IsAttached) Debugger.Break(); }

            // inicjalizacja GUI
            btnStart.Text = DB.GetText(9836, "Start");
            btnBrowse.Text = DB.GetText(9837, "Browse...");
            lblDownloading.Text = DB.GetText(8601, "Downloading latest version of software");
            lblInstalling.Text = DB.GetText(8602, "Copying files to hard drive");
            lblDbUpgrade.Text = DB.GetText(8603, "Setting up database");
            // Every Operation value goes through SetOperationStatus, which throws for anything
            // other than its three known operations. A new enum member without a case there makes
            // the constructor throw.
            foreach (Operation o in Enum.GetValues(typeof(Operation)))
                SetOperationStatus(o, OperationState.Waiting);

            default_path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "elbeRio\\Intellect");
            tbPath.Text = default_path;

            // TimeEstimater
            estimater = new TimeEstimater(0, 0) { ThrowExceptions = true };

            // Re-applies the translated texts whenever the text cache is refreshed; see
            // DB_TextCacheRefreshed.
            DB.TextCacheRefreshed += new EventHandler(DB_TextCacheRefreshed);

            // https://stackoverflow.com/questions/1373100/how-to-add-folder-to-assembly-search-path-at-runtime-in-net
            AppDomain.CurrentDomain.AssemblyResolve += LoadFromSameFolder;
        }

        /// <summary>
        /// The arguments are ignored; construction is the same as the parameterless constructor.
        /// </summary>
        public OnlineInstaller(string[] args) : this()
        {
        }

        static Assembly LoadFromSameFolder(object sender, ResolveEventArgs args)
        {
            string assemblyPath = Path.Combine(Updater.LocalPath, new AssemblyName(args.Name).Name + ".dll");
            if (!System.IO.File.Exists(assemblyPath)) return null;
            return Assembly.LoadFrom(assemblyPath);
        }

        /// <summary>
        /// Returns the first listed family that GDI+ really provides, or null. On success it
        /// replaces fontSize with that entry's size; on null it leaves fontSize untouched.
        /// </summary>
        public static string GetExistingFont(string fontNames, ref float fontSize)
        {
            foreach (string font in new StringOrStringList(fontNames, true))
            {
                string fontName = font;
                float fsize = fontSize;

                if (fontName.Contains(":"))
                {
                    fontName = fontName.Substring(0, fontName.IndexOf(':')).Trim();
                    // A trailing F is dropped so "12.75F" parses. Commas become dots and the
                    // invariant culture is used, so "12,75" gives the same 12.75 on any locale.
                    string value = font.EndsWith("F") ? font.Substring(0, font.Length - 1) : font;
                    if (!float.TryParse(value.Substring(value.IndexOf(':') + 1).Trim().Replace(',', '.'),
                        NumberStyles.Float, CultureInfo.InvariantCulture, out fsize)) fsize = fontSize;
                }

                // When a family is not installed, GDI+ substitutes another one, so a Name that
                // differs from the requested one means the font is missing.
                using (Font font2 = new Font(fontName, fsize, FontStyle.Regular, GraphicsUnit.Point))
                    if (font2.Name == fontName)
                    {
                        fontSize = fsize;
                        return fontName;
                    }
            }
            return null;
        }

        private void DB_TextCacheRefreshed(object sender, EventArgs e)
        {
            // update translateable controls
            // the GUI is already disposed and we get error here
            if (Updater.IsInstallingNow)
            {
                if (Debugger.IsAttached) Debugger.Break();
                return;
            }

            // The current captions are passed as the second argument, so nothing here falls back
            // to the constructor's English defaults.
            btnStart.Text = DB.GetText(9836, btnStart.Text);
            btnBrowse.Text = DB.GetText(9837, btnBrowse.Text);
            lblDownloading.Text = DB.GetText(8601, lblDownloading.Text);
            lblInstalling.Text = DB.GetText(8602, lblInstalling.Text);
            lblDbUpgrade.Text = DB.GetText(8603, lblDbUpgrade.Text);
        }

        /// <summary>
        /// Writes the Start menu program shortcut, the desktop shortcut and the homepage shortcut.
        /// Any failure is reported in a message box and not rethrown, and shortcuts saved before
        /// the failure stay on disk.
        /// </summary>
        private void CreateShortcuts()
        {
            try
            {
                string shortcutsPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Programs), "elberio.com");
                if (!Directory.Exists(shortcutsPath)) Directory.CreateDirectory(shortcutsPath);

                WshShellClass wshShell = new WshShellClass();

                // Runs before the new shortcut is written so that an old file under the
                // untranslated name is not left beside the translated one.
                RemoveShortcutWithDefaultTranslation(shortcutsPath, "Run Intellect.lnk", 11106);
                IWshShortcut Shortcut = (IWshShortcut)wshShell.CreateShortcut(Path.Combine(shortcutsPath, DB.GetText(11106, "Run Intellect") + ".lnk"));
                // The shortcut reads Updater.LocalPath, so it points into the folder the install
                // just used.
                Shortcut.TargetPath = Path.Combine(Updater.LocalPath, "Intellect.exe");
                Shortcut.WorkingDirectory = Updater.LocalPath;
                Shortcut.Description = "Intellect";
                Shortcut.IconLocation = Shortcut.TargetPath;
                Shortcut.Save();

                Shortcut = (IWshShortcut)wshShell.CreateShortcut(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), "Intellect.lnk"));
                Shortcut.TargetPath = Path.Combine(Updater.LocalPath, "Intellect.exe");
                Shortcut.WorkingDirectory = Updater.LocalPath;
                Shortcut.Description = DB.GetText(11106, "Run Intellect");
                Shortcut.IconLocation = Shortcut.TargetPath;
                Shortcut.Save();

                RemoveShortcutWithDefaultTranslation(shortcutsPath, "Intellect's Homepage.lnk", 11107);
                Shortcut = (IWshShortcut)wshShell.CreateShortcut(Path.Combine(shortcutsPath, "Intellect's Homepage.lnk"));
                Shortcut.TargetPath = "http://elberio.com/";
                Shortcut.Description = DB.GetText(11107, "elberio.com");
                Shortcut.IconLocation = "http://elberio.com/favicon.ico";

                Shortcut.Save();
            }
            catch (Exception ex)
            {
                MessageBox(DB.GetText(11105, "Cannot create Start Menu shortcuts.\r\n\r\nError message: {0}", ex.Message),
                           "IntelliUpdater", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Deletes path\filename_default only when that file exists and the translated text for
        /// filename_translated differs from the default name. If the translation equals the
        /// default, the file is the current shortcut and is kept.
        /// </summary>
        private void RemoveShortcutWithDefaultTranslation(string path, string filename_default, int filename_translated)
        {
            if (!System.IO.File.Exists(Path.Combine(path, filename_default))) return;	// just in case one of default translation files is missing
            string translated_pathname = DB.GetText(filename_translated, filename_default);
            if (translated_pathname == filename_default) return;
            System.IO.File.Delete(Path.Combine(path, filename_default));
        }

        #region IUpdaterGUI Members

        /// <summary>
        /// Maps the operation to its icon and label, sets the state icon and bolds the label only
        /// while it is Processing. Processing starts the refresh timer, and Completed or Error stop
        /// it. Unknown operations or states throw NotImplementedException.
        /// </summary>
        public void SetOperationStatus(Operation op, OperationState state)
        {
            PictureBox img;
            Label lbl;
            switch (op)
            {
                case Operation.Downloading: img = pbDownloading; lbl = lblDownloading; break;
                case Operation.InstallingFiles: img = pbInstallingFiles; lbl = lblInstalling; break;
                case Operation.UpgradingDb: img = pbUpgradingDb; lbl = lblDbUpgrade; break;
                default: throw new NotImplementedException("Unsuported operation: " + op.ToString());
            }

            switch (state)
            {
                case OperationState.Unknown: img.Image = IntelliUpdater.Properties.Resources.Unknown; break;
                case OperationState.NotNeeded: img.Image = IntelliUpdater.Properties.Resources.NotNeeded; break;
                case OperationState.Waiting: img.Image = IntelliUpdater.Properties.Resources.Waiting; break;
                case OperationState.Processing:
                    img.Image = IntelliUpdater.Properties.Resources.Processing;
                    timerTimeRefresh.Start();
                    break;
                case OperationState.Completed: img.Image = IntelliUpdater.Properties.Resources.Completed; timerTimeRefresh.Stop(); break;
                case OperationState.Error: img.Image = IntelliUpdater.Properties.Resources.Error; timerTimeRefresh.Stop(); break;
                case OperationState.Warning: img.Image = IntelliUpdater.Properties.Resources.Warning; break;
                default: throw new NotImplementedException("Unsuported operation state: " + state.ToString());
            }

            lbl.Font = new Font(lbl.Font, state == OperationState.Processing ? FontStyle.Bold : FontStyle.Regular);

            // Repaints at once instead of waiting for the message loop, so the new icon shows even
            // while the calling thread keeps working.
            this.Update();
        }

        /// <summary>
        /// Only the download label is rewritten, whatever op is passed; null info gives the bare
        /// caption and otherwise the info is appended in brackets.
        /// </summary>
        public void SetOperationInfo(Operation op, string info)
        {
            lblDownloading.Text = DB.GetText(8601, "Downloading latest version of software") +
                                  (info != null ? "  (" + info + ")" : "");
        }

        /// <summary>
        /// A value of 0..1 is scaled onto the bar's 0..1000 range. Between 0 and 1 the value is
        /// written only during rollback; otherwise the timer tick sets it from the estimater. For
        /// example, 0.5 outside rollback only switches the style to Continuous, while 1 writes 1000
        /// and clears the taskbar progress.
        /// </summary>
        public void SetProgressBar(float state)
        {
            // state - progress - 0.0f - 1.0f
            // NaN - marquee
            if (float.IsNaN(state))
                progressBar1.Style = ProgressBarStyle.Marquee;
            else
            {
                progressBar1.Style = ProgressBarStyle.Continuous;
                if (state==0 || state == 1 || Updater.IsRollbackingNow)
                {
                    progressBar1.Value = (int)(state * 1000);
                    if (state == 1 || (state == 0 && Updater.IsRollbackingNow)) if (TaskbarManager.IsPlatformSupported) TaskbarManager.Instance.SetProgressState(TaskbarProgressBarState.NoProgress);
                }
            }
            this.Update();
        }

        /// <summary>
        /// Called once the install ends. A failure re-enables the three inputs so the user can
        /// retry with another path or connection. A success creates shortcuts, offers to launch the
        /// program and exits.
        /// </summary>
        public void EndUpdate(bool success, string error)
        {
            timerTimeRefresh.Stop();
            progressBar1.Style = ProgressBarStyle.Continuous;
            if (TaskbarManager.IsPlatformSupported) TaskbarManager.Instance.SetProgressState(TaskbarProgressBarState.NoProgress);
            // The label becomes a fixed end timestamp with the finish icon and is disabled, which
            // stops further clicks on it.
            lblTimeInfo.Image = Properties.Resources.FinishTime;
            lblTimeInfo.Text = "      " + DateTime.Now.ToString("HH:mm:ss");
            lblTimeInfo.Enabled = false;
            if (!success)
            {
                btnStart.Enabled = true;
                btnBrowse.Enabled = true;
                tbPath.Enabled = true;
            }
            else
            {
                progressBar1.Value = 0;
                CreateShortcuts();
                if (MessageBox(DB.GetText(9866, "Installation successful.\r\n\r\nWould you like to start Intellect now?"),
                    "OnlineInstaller", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    try
                    {
                        Process.Start(Path.Combine(Updater.LocalPath, "Intellect.exe"));
                    }
                    catch (Exception ex)
                    {
                        MessageBox(DB.GetText(11103, "Cannot start the software because of the following error:\r\n\r\n{0}", ex.Message),
                            "IntelliUpdater", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                // The closing handler is detached first so that Application.Exit does not meet the
                // cancel-installation prompt.
                FormClosing -= OnlineInstaller_FormClosing; Application.Exit();
            }
        }

        /// <summary>
        /// The same instance read by the timer tick, so whoever updates it through this property
        /// moves the label and the progress bar.
        /// </summary>
        TimeEstimater IUpdaterGUI.TimeEstimater
        {
            get { return estimater; }
        }

        #endregion

        #region IMessageThrower Members

        public void MessageBox(string message)
        {
            MessageBox(message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// When called off the UI thread, this re-enters itself through Invoke so the dialog is
        /// owned by the form and shown on its thread; the result is passed back either way.
        /// </summary>
        public DialogResult MessageBox(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            if (this.InvokeRequired)
                return (DialogResult)this.Invoke(new Updater.MessageBoxDelegate(MessageBox), message, caption, buttons, icon);
            else
                return System.Windows.Forms.MessageBox.Show(this, message, caption, buttons, icon);
        }

        #endregion


        private void btnBrowse_Click(object sender, EventArgs e)
        {
            folderBrowser.SelectedPath = tbPath.Text;
            if (folderBrowser.ShowDialog() == DialogResult.OK) tbPath.Text = folderBrowser.SelectedPath;
        }

        /// <summary>
        /// Checks the path, asks before installing into a non-empty folder and asks for a database
        /// configuration. Cancelling any of these leaves the form editable. After that the inputs
        /// stay disabled until EndUpdate reports failure.
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            if (!Directory.Exists(tbPath.Text))
            {
                if (tbPath.Text == default_path)
                    Directory.CreateDirectory(default_path);
                else
                {
                    MessageBox(DB.GetText(8604, "The path \"{0}\" does not exist.", tbPath.Text), "IntelliUpdater", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            if (Directory.GetFiles(tbPath.Text).Length + Directory.GetDirectories(tbPath.Text).Length > 0)
                if (MessageBox(DB.GetText(8605, "The chosen directory is not empty!\r\n\r\nInstall the files to this directory anyway?"),
                    "IntelliUpdater", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                    return;

            // upewnienie się, że skonfigurowane jest połączenie z bazą danych
            CAdoConfigDB config = form_NewDbConnection.Ask(); if (config == null) return;
            // A null from Ask means the user cancelled, and the install does not start.
            DB.Config = config;

            btnBrowse.Enabled = false;
            btnStart.Enabled = false;
            tbPath.Enabled = false;

            // czas do zakończenia instalacji
            lblTimeInfo.Enabled = true;
            UpdateTimeLabelIcon();

            // uruchomienie procesu instalacji
            Updater.LocalPath = tbPath.Text;
            // LocalPath must be set before this call, because assembly resolution, the shortcuts
            // and the launch after success all read it.
            Updater.InstallLastUpdate(this, true, null, Updater.ClientInfoFromDb);
        }

        private void lblVersion_MouseEnter(object sender, EventArgs e)
        {
            // Shows the numeric values of elements 7 and 8 of Updater.UpdaterVersion joined by a
            // dot; the label is cleared again on mouse leave.
            lblVersion.Text = (int)Updater.UpdaterVersion[7] + "." + (int)Updater.UpdaterVersion[8];
        }

        private void lblVersion_MouseLeave(object sender, EventArgs e)
        {
            lblVersion.Text = "";
        }

        /// <summary>
        /// The leading spaces keep the text clear of the icon drawn at the label's left edge. The
        /// progress value is the estimate times 1000, which matches the bar's Maximum of 1000 and
        /// the taskbar maximum passed below.
        /// </summary>
        private void timerTimeRefresh_Tick(object sender, EventArgs e)
        {
            switch (info)
            {
                case Info.TimeLeft:
                    lblTimeInfo.Text = "      " + estimater.EstimatedTimeLeft_Formatted;
                    break;
                case Info.FinishHour:
                    lblTimeInfo.Text = "      " + estimater.EstimatedFinishTime.ToString("HH:mm:ss");
                    break;
                case Info.Passed:
                    lblTimeInfo.Text = "      " + estimater.TimePassed_Formatted;
                    break;
            }

            progressBar1.Value = (int)(estimater.EstimatedProgress * 1000);
            if (TaskbarManager.IsPlatformSupported)
            {
                // Taskbar state order: rollback shows Error, a paused estimater shows Paused, any
                // other running install shows Normal, and no running install shows NoProgress.
                if (Updater.IsInstallingNow)
                    if (Updater.IsRollbackingNow)
                        TaskbarManager.Instance.SetProgressState(TaskbarProgressBarState.Error);
                    else if (estimater.IsPaused)
                        TaskbarManager.Instance.SetProgressState(TaskbarProgressBarState.Paused);
                    else
                        TaskbarManager.Instance.SetProgressState(TaskbarProgressBarState.Normal);
                else
                    TaskbarManager.Instance.SetProgressState(TaskbarProgressBarState.NoProgress);

                TaskbarManager.Instance.SetProgressValue((int)(estimater.EstimatedProgress * 1000), 1000);
            }
        }

        /// <summary>
        /// Cycles TimeLeft, FinishHour, Passed and back to TimeLeft, using modulo the three Info
        /// values; the text follows on the next timer tick.
        /// </summary>
        private void lblTimeInfo_MouseDown(object sender, MouseEventArgs e)
        {
            info = (Info)(((int)info + 1) % Enum.GetValues(typeof(Info)).Length);
            UpdateTimeLabelIcon();
        }

        private void UpdateTimeLabelIcon()
        {
            switch (info)
            {
                case Info.TimeLeft:
                    lblTimeInfo.Image = Properties.Resources.TimeLeft;
                    break;
                case Info.FinishHour:
                    lblTimeInfo.Image = Properties.Resources.FinishTime;
                    break;
                case Info.Passed:
                    lblTimeInfo.Image = Properties.Resources.TimePassed;
                    break;
            }
        }

        /// <summary>
        /// While an install runs, the close is always cancelled. The second IsInstallingNow check
        /// avoids calling Abort when the install finished while the question was open.
        /// </summary>
        private void OnlineInstaller_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (Updater.IsInstallingNow)
            {
                if (MessageBox(DB.GetText(10406, "Do you really want to cancel the installation?"), "OnlineInstaller", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    if (Updater.IsInstallingNow) Updater.Abort();
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Explicit interface member that forwards to the form's own IsDisposed.
        /// </summary>
        bool IUpdaterGUI.IsDisposed
        {
            get { return IsDisposed; }
        }
    }
}
