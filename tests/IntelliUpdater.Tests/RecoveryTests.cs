/*
 * Exercises Updater.RollbackUpdate on the log LeaveLog writes: a full rollback, one interrupted by
 * an exception and then resumed, FileLogWriter appending to an existing log, and Updater.Abort
 * during an install. In each case the folder must end as it was before and recovery.log must be
 * gone.
 */
using System;
using System.IO;
using System.Linq;
using dorledex.Updating;
using Xunit;

namespace IntelliUpdater.Tests
{
    /// <summary>Rolling back from recovery.log, and cancelling an install.</summary>
    public class RecoveryTests : EngineTest
    {
        [Fact]
        public void RollsBackALogLeftPartWay()
        {
            var before = LeaveLog();
            TestGui gui = new TestGui();

            // Undoes recovery.log using the backups under the downloads path, with the progress
            // bar scaled to start from 0.5.
            Updater.RollbackUpdate(gui, 0.5f, false, null, null, Updater.CurrentDownloadsPath);

            Assert.Equal(before, Snapshot());
            Assert.False(Exists("recovery.log") || Exists("downloads"));
            Assert.False(gui.Success);
            // the bar runs down by the log's lines left: 12, less each item's as it is undone
            Assert.Equal(new[] { 11, 10, 7, 4, 2, 0, 0 }.Select(lines => 0.5f * lines / 12), gui.Progress);
            Assert.False(Updater.IsInstallingNow || Updater.IsRollbackingNow);
        }

        [Fact]
        public void ARollbackThatStoppedResumes()
        {
            var before = LeaveLog();
            TestGui stopped = new TestGui();
            // Throws at the third progress report, so the rollback stops part way and the
            // IOException leaves RollbackUpdate.
            stopped.OnProgress = progress => { if (stopped.Progress.Count == 3) throw new IOException("stopped"); };

            Assert.Throws<IOException>(() => Updater.RollbackUpdate(stopped, 1, false, null, null, Updater.CurrentDownloadsPath));
            // The lines of undone items are removed as each is undone. At the third report, 7
            // lines are left, matching the third progress value of 7 in RollsBackALogLeftPartWay.
            Assert.Equal(12 - 5, File.ReadAllLines(Folder + "recovery.log").Length);
            // EndUpdate never ran, so Success is still null.
            Assert.Null(stopped.Success);

            // A second rollback reads the shortened log and undoes the rest.
            Updater.RollbackUpdate(new TestGui(), 1, false, null, null, Updater.CurrentDownloadsPath);
            Assert.Equal(before, Snapshot());
            Assert.False(Exists("recovery.log"));
        }

        [Fact]
        public void ALogReopenedForRecoveryIsWrittenAfterItsLines()
        {
            // An existing log in the engine's form, with backslash paths and CRLF line ends.
            File.WriteAllText(Folder + "recovery.log", "CREATE DIR\t\\data\\\r\nDONE\r\n");
            FileLogWriter log = new FileLogWriter(Folder + "recovery.log", true);
            log.StartOperation(InstallerOperation.Copy_file, new FileData("/data/", "a.txt", 1, false, "1.1", Change.Added), null);
            log.Finish(false);
            // The new entry goes after the existing lines, in backslash form, with no DONE line,
            // since EndOperation was never called.
            Assert.Equal(new[] { "CREATE DIR\t\\data\\", "DONE", "COPY FILE\t\\data\\a.txt" }, File.ReadAllLines(Folder + "recovery.log"));
        }

        [Fact]
        public void AbortStopsAtTheNextItemAndRollsBack()
        {
            File.WriteAllText(Folder + "readme.txt", "mine");
            var before = Snapshot();
            TestGui gui = new TestGui();
            // Abort is called as the UpgradingDb stage starts; the install then ends with the
            // cancel message and its changes rolled back.
            gui.OnStatus = (op, state) => { if (op == Operation.UpgradingDb && state == OperationState.Processing) Updater.Abort(); };

            Install(true, Updater.ClientInfoFromDb, gui);

            Assert.False(gui.Success);
            Assert.Equal("The installation was cancelled.", gui.Error);
            Assert.Equal("UpgradingDb Error", gui.Statuses.Last());
            Assert.Equal(before, Snapshot());
            Assert.Null(Updater.ClientInfoFromDb.Version);
        }
    }
}
