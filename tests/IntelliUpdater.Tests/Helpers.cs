/*
 * Holds the shared test fixtures. TestGui records every status, progress value and message the
 * update engine reports, and lets a caller wait until EndUpdate runs. EngineTest gives each test a
 * new temp install folder and a new PostgreSQL database, points the static Updater.LocalPath, the
 * server URL setting and DB.Config at them, and removes both in Dispose. It also offers helpers to
 * install, inspect the folder and leave a part-done recovery.log. FormRunner runs a WinForms form
 * on an STA thread and answers its message boxes, whose texts it reads by reflection. Because that
 * state is static, tests must not run in parallel.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using dorledex.Core;
using dorledex.Core.AdoDb;
using dorledex.Updating;
using IntelliUpdater.Properties;
using Npgsql;
using Xunit;

namespace IntelliUpdater.Tests
{
    /// <summary>A window for the engine that records what it is told.</summary>
    public class TestGui : IUpdaterGUI
    {
        /// <summary>
        /// Statuses get one "operation state" string per call, in call order, and tests compare
        /// them with whole expected sequences.
        /// </summary>
        public readonly List<string> Statuses = new List<string>(), Messages = new List<string>(), Infos = new List<string>();
        public readonly List<float> Progress = new List<float>();
        /// <summary>
        /// These start as empty delegates, so they can be called without null checks; tests replace
        /// them to abort or throw at a chosen point.
        /// </summary>
        public Action<Operation, OperationState> OnStatus = delegate { };
        public Action<float> OnProgress = delegate { };
        public bool? Success;
        public string Error;
        /// <summary>
        /// Set by EndUpdate, so after WaitForEnd returns, Success and Error hold the engine's final
        /// report.
        /// </summary>
        readonly ManualResetEventSlim ended = new ManualResetEventSlim();
        /// <summary>
        /// With ThrowExceptions on, a call that breaks the estimater's order throws instead of
        /// being ignored, as TimeEstimaterRefusesMisuse shows.
        /// </summary>
        readonly TimeEstimater estimater = new TimeEstimater(0, 0) { ThrowExceptions = true };

        public void SetOperationStatus(Operation op, OperationState state) { Statuses.Add(op + " " + state); OnStatus(op, state); }
        public void SetOperationInfo(Operation op, string info) { Infos.Add(info); }
        public void SetProgressBar(float state) { Progress.Add(state); OnProgress(state); }
        public void EndUpdate(bool success, string error) { Success = success; Error = error; ended.Set(); }
        public bool IsDisposed { get { return false; } }
        public TimeEstimater TimeEstimater { get { return estimater; } }
        public void MessageBox(string message) { Messages.Add(message); }
        /// <summary>
        /// Every question box is answered OK, and its text is kept with the plain messages.
        /// </summary>
        public DialogResult MessageBox(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { Messages.Add(message); return DialogResult.OK; }

        public TestGui WaitForEnd()
        {
            // A hung install fails the test after 120 s instead of blocking it.
            Assert.True(ended.Wait(TimeSpan.FromSeconds(120)), "the install did not end");
            return this;
        }
    }

    /// <summary>A new install folder and a new database for each test, and the update server with every version.</summary>
    public abstract class EngineTest : IDisposable
    {
        /// <summary>
        /// Server offers versions up to 1.1, and OldServer stops at 1.0, as
        /// UpdatesAFolderAtAnOlderVersion checks.
        /// </summary>
        public const string Server = "ftp://127.0.0.1:2121/", OldServer = "ftp://127.0.0.1:2122/";   // stubs/start-services.sh
        /// <summary>
        /// Ends in "/" because helpers append names with + (Folder + "help"), and Snapshot cuts
        /// Folder.Length characters off each path to get relative keys.
        /// </summary>
        protected readonly string Folder = Path.Combine(Path.GetTempPath(), "intelliupdater-" + Guid.NewGuid().ToString("N")) + "/";
        /// <summary>
        /// A GUID in "N" format is 32 hex digits, so the name is new for each test and fits into
        /// CREATE DATABASE without quoting.
        /// </summary>
        readonly string database = "test_" + Guid.NewGuid().ToString("N");

        protected EngineTest()
        {
            Directory.CreateDirectory(Folder);
            Updater.LocalPath = Folder;
            UseServer(Server);
            // The test database does not exist yet, so the constructor first connects to
            // "postgres" to create it and only then points DB.Config at it.
            CAdoConfigDB config = new CAdoConfigDB { Host = "localhost", Database = "postgres", Password = "intellect" };
            DB.Config = config;
            Execute("CREATE DATABASE " + database);
            config.Database = database;
            DB.Config = config;
            // Each test starts in language 1; tests set 2 to read the translated texts.
            DB.LID = 1;
        }

        public virtual void Dispose()
        {
            // Pooled connections to the test database are cleared first, because PostgreSQL
            // refuses to drop a database that still has open connections.
            NpgsqlConnection.ClearAllPools();
            DB.Config = new CAdoConfigDB { Host = "localhost", Database = "postgres", Password = "intellect" };
            Execute("DROP DATABASE " + database);
            DB.Config = null;
            Directory.Delete(Folder, true);
        }

        protected static void UseServer(string url)
        {
            // The setting is changed in memory only, without Save, and the constructor sets Server
            // again for each test.
            Settings.Default["UpdateServerUrl"] = url;
        }

        protected static string Execute(string sql)
        {
            // Convert.ToString turns a null or DBNull result into an empty string, and a number
            // such as count(*) into its text, for example "0".
            using (NpgsqlConnection connection = DB.Connect())
            using (NpgsqlCommand cmd = new NpgsqlCommand(sql, connection))
                return Convert.ToString(cmd.ExecuteScalar());
        }

        protected static TestGui Install(bool fullInstall, ClientInfo clientInfo, TestGui gui = null)
        {
            gui = gui ?? new TestGui();
            // The engine reports to gui, and WaitForEnd then blocks until EndUpdate has run.
            Updater.InstallLastUpdate(gui, fullInstall, null, clientInfo);
            return gui.WaitForEnd();
        }

        protected string Read(string name)
        {
            return File.ReadAllText(Path.Combine(Folder, name));
        }

        protected bool Exists(string name)
        {
            return File.Exists(Path.Combine(Folder, name)) || Directory.Exists(Path.Combine(Folder, name));
        }

        /// <summary>Every file and folder under the install folder, with the files' texts.</summary>
        protected Dictionary<string, string> Snapshot()
        {
            // Keys are paths relative to Folder, and folders get "<folder>". Two snapshots are
            // equal only when they hold the same entries with the same texts, and an empty folder
            // is told apart from a missing one.
            return Directory.GetFileSystemEntries(Folder, "*", SearchOption.AllDirectories)
                .ToDictionary(p => p.Substring(Folder.Length), p => File.Exists(p) ? File.ReadAllText(p) : "<folder>");
        }

        /// <summary>
        /// Leaves the recovery.log of an install stopped part way, as the engine writes it: a new
        /// folder and file, a replaced file and a deleted folder, all done; a deleted file moved to
        /// its backup but not yet logged as deleted; a file stopped while being copied. Returns the
        /// folder as it was before.
        /// </summary>
        protected Dictionary<string, string> LeaveLog()
        {
            // These three entries are what the log changes; before is taken once they exist.
            Directory.CreateDirectory(Folder + "help");
            Directory.CreateDirectory(Folder + "data");
            File.WriteAllText(Folder + "readme.txt", "before");
            File.WriteAllText(Folder + "help/index.txt", "help");
            File.WriteAllText(Folder + "data/old.txt", "old");
            Dictionary<string, string> before = Snapshot();

            // Opened with false, as a new install does; RecoveryTests shows that true keeps a
            // log's existing lines and writes after them.
            ILogWriter log = new FileLogWriter(Folder + "recovery.log", false);
            // Backups go under the downloads path, which rollbacks are expected to remove, since
            // tests check that "downloads" is gone afterwards.
            string backups = Updater.CurrentDownloadsPath + "backup/";
            Directory.CreateDirectory(backups + "data");
            log.StartOperation(InstallerOperation.Create_dir, new FileData("/", "new", -1, true, "1.1", Change.Added), null);
            Directory.CreateDirectory(Folder + "new");
            log.EndOperation();
            log.StartOperation(InstallerOperation.Copy_file, new FileData("/new/", "a.txt", 1, false, "1.1", Change.Added), null);
            File.WriteAllText(Folder + "new/a.txt", "a");
            log.EndOperation();
            // For a replace, StartBackup logs where the old file goes before it is moved, and
            // StartOperation and EndOperation then bracket writing the new text. A rollback must
            // bring back "before".
            log.StartBackup(InstallerOperation.Replace_file, new FileData("/", "readme.txt", 1, false, "1.1", Change.Added), backups + "readme.txt");
            File.Move(Folder + "readme.txt", backups + "readme.txt");
            log.StartOperation();
            File.WriteAllText(Folder + "readme.txt", "after");
            log.EndOperation();
            // Deleting a folder is only the move to its backup, so the operation between
            // StartOperation and EndOperation is empty.
            log.StartBackup(InstallerOperation.Delete_dir, FileData.CreateForDeletedEntry("/help/", "1.1"), backups + "help");
            Directory.Move(Folder + "help", backups + "help");
            log.StartOperation();
            log.EndOperation();
            // The backup of data/old.txt is logged and the move is made, but no StartOperation
            // follows. The next copy starts without EndOperation after writing only "par", and
            // Finish(false) closes the log with that copy still open.
            log.StartBackup(InstallerOperation.Delete_file, FileData.CreateForDeletedEntry("/data/old.txt", "1.1"), backups + "data/old.txt");
            File.Move(Folder + "data/old.txt", backups + "data/old.txt");
            log.StartOperation(InstallerOperation.Copy_file, new FileData("/data/", "partial.txt", 1, false, "1.1", Change.Added), null);
            File.WriteAllText(Folder + "data/partial.txt", "par");
            log.Finish(false);
            return before;
        }
    }

    /// <summary>Runs a form on its own thread as the program would, answering its message boxes.</summary>
    static class FormRunner
    {
        /// <summary>
        /// The text of a message box is read from the private msgbox_text field of the internal
        /// MessageBoxForm type. Its DeclaringType is also how Show picks out which open forms are
        /// message boxes.
        /// </summary>
        static readonly FieldInfo MessageText = typeof(MessageBox).Assembly.GetType("System.Windows.Forms.MessageBox+MessageBoxForm")
            .GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);

        /// <summary>
        /// Each message box gets answer(its text); the form is closed once close() holds. Returns
        /// the texts of the message boxes.
        /// </summary>
        public static List<string> Run(Func<Form> create, Func<string, DialogResult> answer = null, Func<bool> close = null)
        {
            Form form = null;
            // form is assigned on the UI thread inside Application.Run, and the tick runs on that
            // same thread, so Close is called from the form's own thread. Without a close
            // function, the form must close itself.
            return Show(() => Application.Run(form = create()), answer, () => { if (close != null && close()) form.Close(); });
        }

        /// <summary>Runs show on a new UI thread, calling tick and answering the message boxes every 100 ms.</summary>
        public static List<string> Show(Action show, Func<string, DialogResult> answer, Action tick)
        {
            List<string> messages = new List<string>();
            Exception error = null;
            Thread thread = new Thread(() =>
            {
                try
                {
                    // A WinForms timer created on this thread raises Tick on it, including while a
                    // modal message box runs its own loop, which is what lets the boxes be
                    // answered.
                    System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
                    timer.Tick += delegate
                    {
                        // ToList copies the matching forms first, because answering a box closes
                        // it and changes Application.OpenForms. The Visible check skips boxes not
                        // yet shown.
                        foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType() == MessageText.DeclaringType && f.Visible).ToList())
                        {
                            string text = (string)MessageText.GetValue(box);
                            messages.Add(text);
                            // Setting DialogResult on a modal form closes it with that result.
                            box.DialogResult = answer == null ? DialogResult.OK : answer(text);
                        }
                        tick();
                    };
                    timer.Start();
                    // show blocks until the form's message loop ends, and only then is the timer
                    // stopped.
                    show();
                    timer.Dispose();
                }
                catch (Exception ex) { error = ex; }
            });
            // WinForms needs a single-threaded apartment on the UI thread.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromSeconds(120)), "the form did not close");
            if (error != null) throw error;
            return messages;
        }
    }
}
