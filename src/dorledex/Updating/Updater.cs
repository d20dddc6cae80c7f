/*
 * Installs the newest version from an FTP update server into LocalPath and the database, and
 * undoes an unfinished install. InstallLastUpdate starts a worker thread. Install lists the
 * version folders, merges their entries into one UpdateData, downloads the files and SQL scripts
 * under the downloads folder, then moves the files into place and runs the scripts in one
 * transaction. Before each file change, a line goes to recovery.log through the log writer, and a
 * changed file's old copy is moved into a backup folder. On failure, RollbackUpdate reads that log
 * from its end and puts the backups back. Abort and the worker share only the volatile aborting
 * flag. All window calls go through OnGui.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using dorledex.Core;
using IntelliUpdater;
using IntelliUpdater.Properties;
using Npgsql;

namespace dorledex.Updating
{
    /// <summary>
    /// The update engine. It installs the latest version from the update server (one folder a
    /// version) into LocalPath and the database, logging every change of a file to recovery.log
    /// until it finishes, and rolls an unfinished install back from that log.
    /// </summary>
    public static class Updater
    {
        public delegate DialogResult MessageBoxDelegate(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon);
        public delegate void CopyToClipboardDelegate(string text);

        /// <summary>Characters 7 and 8 are the updater's version numbers, as character codes.</summary>
        public const string UpdaterVersion = "Updater\u0001\u0000";

        /// <summary>
        /// Only folder names of digits joined by dots count as versions: "2.10.3" is read, while
        /// "beta" or "2." are skipped.
        /// </summary>
        static readonly Regex VersionName = new Regex(@"^\d+(\.\d+)*$");
        static string localPath = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// Abort writes this on the window's thread and Step reads it on the install thread;
        /// volatile makes the worker see the write.
        /// </summary>
        static volatile bool aborting;

        /// <summary>
        /// Set when an install starts and cleared on success or at the end of a rollback;
        /// IsRollbackingNow is set only while RollbackUpdate runs.
        /// </summary>
        public static bool IsInstallingNow { get; private set; }
        public static bool IsRollbackingNow { get; private set; }

        /// <summary>The install folder, always ending with a separator.</summary>
        public static string LocalPath
        {
            get { return localPath; }
            // A missing separator is appended, so "C:\App" becomes "C:\App\" and "C:\App\" stays
            // as it is. Other paths can then be joined to it by plain concatenation.
            set { localPath = value.EndsWith(Path.DirectorySeparatorChar.ToString()) ? value : value + Path.DirectorySeparatorChar; }
        }

        /// <summary>Where an install downloads its files and keeps the backups.</summary>
        public static string CurrentDownloadsPath
        {
            // With LocalPath "C:\App\" this is "C:\App\downloads\". It holds the "files" and
            // "backup" folders, so it may be deleted only after the backups are no longer needed.
            get { return Path.Combine(LocalPath, "downloads") + Path.DirectorySeparatorChar; }
        }

        static string RecoveryLog
        {
            // Program.Main starts the updater instead of the online installer while this file
            // exists.
            get { return LocalPath + "recovery.log"; }
        }

        /// <summary>The version the database is at (none for a new one); null with no connection set up.</summary>
        public static ClientInfo ClientInfoFromDb
        {
            get
            {
                // Connect throws when the server can't be reached; only a missing configuration
                // gives null.
                if (DB.Config == null) return null;
                using (NpgsqlConnection connection = DB.Connect())
                using (NpgsqlCommand cmd = new NpgsqlCommand("SELECT version FROM db_version", connection))
                    try
                    {
                        return new ClientInfo { Version = (Version)(string)cmd.ExecuteScalar() };
                    }
                    catch (PostgresException ex) when (ex.SqlState == PostgresErrorCodes.UndefinedTable)
                    {
                        // A missing db_version table (SqlState 42P01) means a new database:
                        // Version stays null, and Install then runs the schema first.
                        return new ClientInfo();
                    }
            }
        }

        /// <summary>
        /// Starts installing the latest version on a worker thread. A full install takes the files
        /// of every version, an update those of the versions after the database's.
        /// </summary>
        public static void InstallLastUpdate(IUpdaterGUI gui, bool fullInstall, PipeToIntellect pipe, ClientInfo clientInfo)
        {
            // Both flags are set before the thread starts, so the caller sees IsInstallingNow at
            // once and an earlier Abort can't cancel this install.
            IsInstallingNow = true;
            aborting = false;
            Thread thread = new Thread(() => Install(gui, fullInstall, pipe, clientInfo));
            thread.Name = "IntelliUpdater install thread";
            // A background thread doesn't keep the process alive after the window closes.
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>Stops the running install at its next item; it is then rolled back.</summary>
        public static void Abort()
        {
            // Only sets the flag: the item now running finishes, and the next Step throws, which
            // sends Install into its rollback path.
            aborting = true;
        }

        static void Install(IUpdaterGUI gui, bool fullInstall, PipeToIntellect pipe, ClientInfo clientInfo)
        {
            Version dbVersion = clientInfo == null ? null : clientInfo.Version;
            // Tracks the running step, so that a failure marks the right row as Error.
            Operation step = Operation.Downloading;
            // Stays null until the files step starts, so a failure while downloading has no log to
            // finish.
            FileLogWriter log = null;
            try
            {
                // Removes downloads and backups left from an earlier run, so they can't mix with
                // this one.
                if (Directory.Exists(CurrentDownloadsPath)) Directory.Delete(CurrentDownloadsPath, true);
                SetOperationStatus(gui, step, OperationState.Processing);
                FtpClient ftp = new FtpClient(Settings.Default.UpdateServerUrl);
                UpdateData data = ReadUpdateData(ftp, fullInstall, dbVersion);
                string downloads = Path.Combine(CurrentDownloadsPath, "files"), backups = Path.Combine(CurrentDownloadsPath, "backup");
                Download(gui, ftp, data, downloads);

                step = Operation.InstallingFiles;
                // The item count is the files to install plus the deletions. With none, the step
                // shows NotNeeded and no recovery.log is written.
                if (StartStep(gui, step, data.ChangedOrAdded.Count + data.Deleted.Count))
                {
                    Directory.CreateDirectory(LocalPath);
                    // The log opens before the first change, so every change is recorded before it
                    // happens.
                    log = new FileLogWriter(RecoveryLog, false);
                    foreach (FileData file in data.ChangedOrAdded)
                        Step(gui, 0, () => InstallFile(log, file, downloads, backups));
                    foreach (FileData file in data.DeletedInDeleteOrder)
                        Step(gui, 0, () => DeleteEntry(log, file, backups));
                    SetOperationStatus(gui, step, OperationState.Completed);
                }

                step = Operation.UpgradingDb;
                // The items are the scripts plus 2: the schema step, which does nothing for an
                // existing database, and the version step. For example, 3 scripts give 5 items;
                // none are counted when no newer version exists.
                if (StartStep(gui, step, data.AlreadyAtMaxVersion ? 0 : data.Scripts.Count + 2))
                {
                    // The scripts and the version row share one transaction. If anything throws,
                    // the transaction is disposed without Commit, and Npgsql then discards the
                    // database changes, while the files are undone from the log.
                    using (NpgsqlConnection connection = DB.Connect())
                    using (NpgsqlTransaction transaction = connection.BeginTransaction())
                    {
                        // a new database first gets the program's own tables
                        Step(gui, 0, () => { if (dbVersion == null) Execute(connection, Schema); });
                        foreach (SqlScript script in data.Scripts)
                            Step(gui, 0, () => Execute(connection, script.SQL));
                        Step(gui, 0, () => Execute(connection, "DELETE FROM db_version; INSERT INTO db_version (version) VALUES (@version)",
                            data.Version.ToString()));
                        transaction.Commit();
                    }
                    SetOperationStatus(gui, step, OperationState.Completed);
                }

                // Finish(true) is reached only after both steps succeeded.
                if (log != null) log.Finish(true);
                if (Directory.Exists(CurrentDownloadsPath)) Directory.Delete(CurrentDownloadsPath, true);
                OnGui(gui, () => gui.SetProgressBar(1));
                // Cleared before EndUpdate, so the window already sees the install as finished.
                IsInstallingNow = false;
                OnGui(gui, () => gui.EndUpdate(true, null));
            }
            catch (Exception ex)
            {
                SetOperationStatus(gui, step, OperationState.Error);
                try
                {
                    if (log != null) log.Finish(false);
                    gui.MessageBox(ex.Message, "IntelliUpdater", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // The rollback runs on this worker thread. It starts from the estimater's
                    // progress, so the bar runs back from where the failure left it.
                    RollbackUpdate(gui, gui.TimeEstimater.EstimatedProgress, false, pipe, clientInfo, CurrentDownloadsPath, ex.Message);
                }
                catch (Exception rollbackError)
                {
                    // A failed rollback leaves recovery.log in the install folder, so the next
                    // start runs the updater, which can resume it.
                    gui.MessageBox(rollbackError.Message, "IntelliUpdater", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    OnGui(gui, () => gui.EndUpdate(false, rollbackError.Message));
                }
            }
        }

        /// <summary>
        /// What the versions on the server after dbVersion (all for a full install's files) add,
        /// change and delete; a later version's entry replaces an earlier one.
        /// </summary>
        static UpdateData ReadUpdateData(FtpClient ftp, bool fullInstall, Version dbVersion)
        {
            UpdateData data = new UpdateData();
            // The root listing is sorted by version, so a later version's entries replace earlier
            // ones. Example: with the database at 1.2 and folders 1.1 to 1.4, an update reads 1.3
            // and 1.4 and a full install reads all four, but scripts come only from 1.3 and 1.4;
            // Version ends at 1.4.
            foreach (Version version in ftp.List("/").Where(e => e.IsDir && VersionName.IsMatch(e.Name)).Select(e => (Version)e.Name).OrderBy(v => v))
            {
                bool newer = dbVersion == null || version > dbVersion;
                if (newer) data.Version = version;
                if (fullInstall || newer) ReadFiles(ftp, data, version.ToString(), "/", newer);
            }
            // With no newer version, Version stays null; a full install may still have files to
            // copy.
            data.AlreadyAtMaxVersion = data.Version == null;
            data.Sort();
            return data;
        }

        /// <summary>The files, deleted entries and, with scripts, the database scripts of a version.</summary>
        static void ReadFiles(FtpClient ftp, UpdateData data, string version, string path, bool scripts)
        {
            foreach (var entry in ftp.List("/" + version + path))
            {
                // The sql folder counts only at a version's root and is never installed. Scripts
                // are taken only from newer versions; names matching the script pattern become
                // SqlScript, .zip files become SqlZipFile, and any other file there is skipped.
                if (path == "/" && entry.Name == "sql" && entry.IsDir)
                {
                    if (scripts)
                        foreach (var script in ftp.List("/" + version + "/sql/"))
                            if (SqlScript.FileNameRegex.IsMatch(script.Name))
                                data.Scripts.Add(new SqlScript("/sql/", script.Name, script.Size, version));
                            else if (script.Name.EndsWith(".zip", StringComparison.OrdinalIgnoreCase))
                                data.SqlZipFiles.Add(new SqlZipFile("/" + version + "/sql/", script.Name, script.Size, version));
                    continue;
                }
                if (path == "/" && entry.Name == "deleted.txt")
                {
                    // The list is named after its version, such as "1.3 deleted.txt", so the lists
                    // of several versions don't overwrite each other.
                    string list = Path.Combine(CurrentDownloadsPath, version + " deleted.txt");
                    Directory.CreateDirectory(CurrentDownloadsPath);
                    ftp.Download("/" + version + "/deleted.txt", list);
                    foreach (string line in File.ReadAllLines(list).Where(l => l.Trim() != ""))
                    {
                        FileData deleted = FileData.CreateForDeletedEntry(line.Trim(), version);
                        // A deletion drops earlier additions of the same name and of anything
                        // under it as a folder: deleting "plugins" also drops "plugins/a.dll". It
                        // also replaces an earlier deletion of that name.
                        data.ChangedOrAdded.RemoveAll(f => f.FullName == deleted.FullName || f.FullName.StartsWith(deleted.FullName + "/"));
                        data.Deleted.RemoveAll(f => f.FullName == deleted.FullName);
                        data.Deleted.Add(deleted);
                    }
                    continue;
                }
                FileData file = new FileData(path, entry.Name, entry.Size, entry.IsDir, version, Change.Added);
                // An entry in a later version replaces the same name from an earlier one and
                // cancels its pending deletion.
                data.ChangedOrAdded.RemoveAll(f => f.FullName == file.FullName);
                data.Deleted.RemoveAll(f => f.FullName == file.FullName);
                data.ChangedOrAdded.Add(file);
                // Subfolders are read recursively with scripts off, since scripts live only in the
                // root sql folder.
                if (entry.IsDir) ReadFiles(ftp, data, version, file.FullName + "/", false);
            }
        }

        static void Download(IUpdaterGUI gui, FtpClient ftp, UpdateData data, string downloads)
        {
            // Folders are only created, so only files are downloaded; the count and size also
            // include the scripts and zips.
            List<FileData> files = data.ChangedOrAdded.Where(f => !f.IsDir).ToList();
            int count = files.Count + data.Scripts.Count + data.SqlZipFiles.Count;
            long size = files.Sum(f => f.Size) + data.Scripts.Sum(s => s.File.Size) + data.SqlZipFiles.Sum(z => z.Size);
            if (count == 0)
            {
                SetOperationStatus(gui, Operation.Downloading, OperationState.NotNeeded);
                return;
            }
            // Sized by bytes, so a large file moves the estimate more than a small one.
            gui.TimeEstimater.Reset(count, size);
            OnGui(gui, () => gui.SetOperationInfo(Operation.Downloading, count + " files, " + FormatFileSize(size)));
            foreach (FileData file in files)
                Step(gui, file.Size, () =>
                {
                    string local = file.LocalFileName(downloads);
                    Directory.CreateDirectory(Path.GetDirectoryName(local));
                    ftp.Download(file.AbsoluteFullName, local);
                });
            foreach (SqlScript script in data.Scripts)
                Step(gui, script.File.Size, () => script.Download(ftp));
            foreach (SqlZipFile zip in data.SqlZipFiles)
                Step(gui, zip.Size, () =>
                {
                    // a script ID may occur once in a version
                    List<SqlScript> scripts = data.Scripts.Where(s => s.File.Version == zip.Version).ToList();
                    int known = scripts.Count;
                    zip.DownloadAndExtract(ftp, scripts);
                    // The zip extends the version's own list; everything past the known count is
                    // new. For example, 2 known scripts plus 3 from the zip make 5, and Skip(2)
                    // adds the 3.
                    data.Scripts.AddRange(scripts.Skip(known));
                });
            // The extracted scripts were appended at the end, so the list is sorted again.
            data.Sort();
            SetOperationStatus(gui, Operation.Downloading, OperationState.Completed);
        }

        /// <summary>Shows a step as NotNeeded with no items, else as Processing with the estimater set for it.</summary>
        static bool StartStep(IUpdaterGUI gui, Operation step, int items)
        {
            if (items == 0)
            {
                SetOperationStatus(gui, step, OperationState.NotNeeded);
                return false;
            }
            gui.TimeEstimater.Reset(items);
            SetOperationStatus(gui, step, OperationState.Processing);
            return true;
        }

        /// <summary>One item of a step, timed by the estimater; an Abort stops before it.</summary>
        static void Step(IUpdaterGUI gui, long size, Action work)
        {
            // The check comes before the work, so an abort never stops an item halfway. The
            // exception reaches Install's catch, which rolls back.
            if (aborting) throw new OperationCanceledException("The installation was cancelled.");
            TimeEstimater estimater = gui.TimeEstimater;
            estimater.BeginCycle(size);
            estimater.StartProcessing();
            work();
            estimater.EndProcessing();
        }

        static void InstallFile(ILogWriter log, FileData file, string downloads, string backups)
        {
            // A folder entry creates itself, and a file creates its parent folders.
            CreateDirs(log, file.IsDir ? file.FullName : file.Path);
            if (file.IsDir) return;
            string target = file.LocalFileName(LocalPath);
            // A replaced file is first moved to the backups. This clears the target, which is why
            // File.Copy needs no overwrite.
            if (File.Exists(target)) Backup(log, InstallerOperation.Replace_file, file, backups);
            else log.StartOperation(InstallerOperation.Copy_file, file, null);
            File.Copy(file.LocalFileName(downloads), target);
            // A crash before this line leaves an unfinished item, and Undo removes its target.
            log.EndOperation();
        }

        /// <summary>Creates the missing folders of a path one by one, each logged.</summary>
        static void CreateDirs(ILogWriter log, string fullName)
        {
            string parent = "/";
            foreach (string name in fullName.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                FileData dir = new FileData(parent, name, -1, true, null, Change.Added);
                string local = dir.LocalFileName(LocalPath);
                // Only missing folders are created and logged, so a rollback removes just the
                // folders this install made; for "a/b/c" it checks a, then a/b, then a/b/c.
                if (!Directory.Exists(local))
                {
                    log.StartOperation(InstallerOperation.Create_dir, dir, null);
                    Directory.CreateDirectory(local);
                    log.EndOperation();
                }
                parent = dir.FullName + "/";
            }
        }

        static void DeleteEntry(ILogWriter log, FileData file, string backups)
        {
            string target = file.LocalFileName(LocalPath);
            // A missing entry is skipped and not logged, so there is nothing to undo.
            if (!File.Exists(target) && !Directory.Exists(target)) return;
            // A deletion is a move into the backups, which Undo moves back.
            Backup(log, file.IsDir ? InstallerOperation.Delete_dir : InstallerOperation.Delete_file, file, backups);
            log.EndOperation();
        }

        /// <summary>Moves a file or folder to its backup, which leaves its place free.</summary>
        static void Backup(ILogWriter log, InstallerOperation op, FileData file, string backups)
        {
            string target = file.LocalFileName(LocalPath), backup = file.LocalFileName(backups);
            // The BACKUP line is written before the move, so a crash during the move is still in
            // the log. The backup mirrors the entry's relative path under the backups folder.
            log.StartBackup(op, file, backup);
            Directory.CreateDirectory(Path.GetDirectoryName(backup));
            if (Directory.Exists(target)) Directory.Move(target, backup);
            else File.Move(target, backup);
            log.StartOperation();
        }

        static string Schema
        {
            get
            {
                // The schema is embedded in the assembly and runs only for a new database.
                using (Stream stream = typeof(Updater).Assembly.GetManifestResourceStream("IntelliUpdater.schema.sql"))
                using (StreamReader reader = new StreamReader(stream))
                    return reader.ReadToEnd();
            }
        }

        static void Execute(NpgsqlConnection connection, string sql, string version = null)
        {
            using (NpgsqlCommand cmd = new NpgsqlCommand(sql, connection))
            {
                // Only the db_version statement passes a version; the scripts run without
                // parameters.
                if (version != null) cmd.Parameters.AddWithValue("version", version);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Undoes, from its end, what recovery.log tells of an unfinished install: a backup comes
        /// back to its place, an added file or folder is removed. Each item's lines are cut as it
        /// is undone, so a rollback that stops resumes; at the end the log and downloadsDir go.
        /// Runs on the caller's thread; tryAgain then starts the install again.
        /// </summary>
        public static void RollbackUpdate(IUpdaterGUI gui, float progress, bool tryAgain, PipeToIntellect pipe, ClientInfo clientInfo, string downloadsDir, string error = null)
        {
            IsInstallingNow = IsRollbackingNow = true;
            try
            {
                if (File.Exists(RecoveryLog))
                {
                    // Each line is split on tabs. total is kept to scale the progress as lines are
                    // removed.
                    List<string[]> lines = File.ReadAllLines(RecoveryLog, Encoding.GetEncoding(1250)).Select(l => l.Split('\t')).ToList();
                    int total = lines.Count;
                    FileLogWriter log = new FileLogWriter(RecoveryLog, true);
                    try
                    {
                        while (lines.Count > 0) Undo(gui, progress, log, lines, total);
                    }
                    catch
                    {
                        log.Finish(false);   // lets go of the log, which the next rollback resumes
                        throw;
                    }
                    // Runs only after every line has been undone.
                    log.Delete();
                }
                // The backups live here, so the folder is deleted only after they were restored.
                if (Directory.Exists(downloadsDir)) Directory.Delete(downloadsDir, true);
                OnGui(gui, () => gui.SetProgressBar(0));
            }
            finally
            {
                IsInstallingNow = IsRollbackingNow = false;
            }
            // A database without a version gets a full install again.
            if (tryAgain) InstallLastUpdate(gui, clientInfo == null || clientInfo.Version == null, pipe, clientInfo);
            else OnGui(gui, () => gui.EndUpdate(false, error));
        }

        /// <summary>Undoes the last item of the log and cuts its lines.</summary>
        static void Undo(IUpdaterGUI gui, float progress, ILogWriter log, List<string[]> lines, int total)
        {
            // an item: BACKUP, its operation, DONE; or an operation without backup, DONE
            int first = lines.Count - 1;
            // A trailing DONE belongs to the item. If the line before it has 4 fields and follows
            // BACKUP, the item starts at the BACKUP line. Example: BACKUP, REPLACE_FILE, DONE is
            // one item of 3 lines, and item[2] is the backup path.
            if (lines[first][0] == "DONE") first--;
            if (first > 0 && lines[first].Length == 4 && lines[first - 1][0] == "BACKUP") first--;
            string[] item = lines[first];
            string target = FileData.CreateForDeletedEntry(item[1].Replace('\\', '/'), null).LocalFileName(LocalPath);
            // An item without a BACKUP line uses a 4th field as its backup, if it has one. With no
            // backup, the entry was added, and it is removed.
            string backup = item[0] == "BACKUP" ? item[2] : item.Length == 4 ? item[3] : null;
            if (backup == null) Remove(target);
            else if (File.Exists(backup) || Directory.Exists(backup))
            {
                Remove(target);
                if (Directory.Exists(backup)) Directory.Move(backup, target);
                else File.Move(backup, target);
            }
            // One log entry is removed for each line cut, keeping the file in step with the list,
            // so a stopped rollback resumes at the same item.
            for (int i = first; i < lines.Count; i++) log.DeleteLastEntry();
            lines.RemoveRange(first, lines.Count - first);
            // The bar falls in proportion from the failure's progress: at 0.6 with 10 lines and 5
            // left, it shows 0.3.
            OnGui(gui, () => gui.SetProgressBar(progress * lines.Count / total));
        }

        static void Remove(string path)
        {
            // A folder is removed with its contents; a path that doesn't exist is ignored.
            if (Directory.Exists(path)) Directory.Delete(path, true);
            else if (File.Exists(path)) File.Delete(path);
        }

        /// <summary>Shows a step's state; safe from a worker thread, and skips a closed window.</summary>
        public static void SetOperationStatus(IUpdaterGUI gui, Operation op, OperationState state)
        {
            OnGui(gui, () => gui.SetOperationStatus(op, state));
        }

        /// <summary>Runs a call into the window on the window's thread, unless it is disposed.</summary>
        static void OnGui(IUpdaterGUI gui, Action call)
        {
            ISynchronizeInvoke form = gui as ISynchronizeInvoke;
            // A closed window gets no calls, so a worker that outlives it doesn't fail here.
            if (gui.IsDisposed) return;
            // Invoke blocks the worker until the window's thread has run the call. Without
            // ISynchronizeInvoke, or on the window's own thread, the call runs directly.
            if (form != null && form.InvokeRequired) form.Invoke(call, null);
            else call();
        }

        public static void CopyToClipboard(string text)
        {
            // The clipboard needs an STA thread, such as the one Main is marked for.
            Clipboard.SetText(text);
        }

        /// <summary>A size such as "512 B", "1.5 KB" or "20 MB".</summary>
        public static string FormatFileSize(long bytes)
        {
            string[] units = { "B", "KB", "MB", "GB" };
            double size = bytes;
            int unit = 0;
            // Divides by 1024 until the size is below 1024, stopping at GB: 512 gives "512 B",
            // 1536 gives "1.5 KB", and 5 TB gives "5120 GB".
            for (; size >= 1024 && unit < units.Length - 1; unit++) size /= 1024;
            // Bytes show no decimals, larger units at most one. The invariant culture always
            // writes a dot.
            return size.ToString(unit == 0 ? "0" : "0.#", System.Globalization.CultureInfo.InvariantCulture) + " " + units[unit];
        }
    }
}
