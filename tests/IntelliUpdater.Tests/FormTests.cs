/*
 * Drives UpdaterMainForm through FormRunner while a background thread serves the pipe "Intellect"
 * with Program.Serve, and checks the texts of the message boxes the form shows. The handshake test
 * installs first and leaves a half-finished recovery.log with LeaveLog. It then expects the form
 * to report and undo that log, update, store language 2 and user 7 in DB, and start Intellect
 * again, which appends intellect.log. The other tests cover a wrong pass, a missing pipe and the
 * "/recover" argument.
 */
using System;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using dorledex.Core;
using dorledex.Updating;
using Xunit;

namespace IntelliUpdater.Tests
{
    /// <summary>The updater's window, as Intellect starts it, with the Intellect stand-in's side of the pipe.</summary>
    public class FormTests : EngineTest
    {
        /// <summary>
        /// The form is always started with this pass, so the handshake succeeds only when ServePipe
        /// is given the same string.
        /// </summary>
        const string Pass = "the pass";

        /// <summary>Serves the pipe "Intellect" once, as the stand-in does for the pass it gave.</summary>
        static Thread ServePipe(string pass)
        {
            // The server stream is created before the thread starts, so the pipe already exists
            // when ServePipe returns and the form is started.
            NamedPipeServerStream pipe = new NamedPipeServerStream("Intellect", PipeDirection.InOut);
            Thread thread = new Thread(() =>
            {
                using (pipe)
                {
                    pipe.WaitForConnection();
                    // The handshake test later reads these back as DB.LID 2 and DB.UID 7.
                    global::Program.Serve(pipe, pass, "2", "7");
                }
            });
            thread.Start();
            return thread;
        }

        [Fact]
        public void TheHandshakeGivesLanguageAndUserAndAnUpdateRestartsIntellect()
        {
            Assert.True(Install(true, Updater.ClientInfoFromDb).Success);
            Thread.Sleep(1000);
            var before = LeaveLog();   // a leftover log is rolled back first, then the update is tried again
            Thread intellect = ServePipe(Pass);

            // Only the pass is passed as an argument, as Program starts the updater.
            var messages = FormRunner.Run(() => new UpdaterMainForm(new[] { Pass }));

            // Serve returns only when the form lets go of the pipe, so a join within 5 s shows
            // that the form released it.
            Assert.True(intellect.Join(5000));
            Assert.StartsWith("Unsuccessful installation detected.", messages[0]);
            Assert.Equal("Intellect software was successfully upgraded to the latest version.", messages[1]);
            // After the rollback and the update, the folder must be as LeaveLog found it, except
            // for intellect.log, which the restarted Intellect writes.
            Assert.Equal(before, Snapshot().Where(e => !e.Key.StartsWith("intellect.log")));
            Assert.Equal(2, DB.LID);
            Assert.Equal(7, DB.UID);
            Assert.Equal("Aktualizacja plików", DB.GetText(8599, "Updating files"));
            // Intellect is started without waiting for it, so this polls for its log for up to 100
            // × 100 ms = 10 s.
            for (int i = 0; i < 100 && !Exists("intellect.log"); i++) Thread.Sleep(100);
            Assert.True(Exists("intellect.log"), "Intellect was not started again");
        }

        [Fact]
        public void AWrongPassOrNoPipeCloses()
        {
            // A different pass makes the pass check in Serve fail, which the form reports as error
            // (2).
            Thread intellect = ServePipe("another pass");
            Assert.Equal(new[] { "Error communicating with main application (2)." }, FormRunner.Run(() => new UpdaterMainForm(new[] { Pass })));
            Assert.True(intellect.Join(5000));

            string alone = "This application is started automatically from the main application and cannot be run separately.";
            // No thread serves the pipe any more, so a start with a pass gets the same message as
            // a start with no arguments.
            Assert.Equal(new[] { alone }, FormRunner.Run(() => new UpdaterMainForm(new[] { Pass })));
            Assert.Equal(new[] { alone }, FormRunner.Run(() => new UpdaterMainForm(new string[0])));
        }

        [Fact]
        public void RecoverRollsBackTheLogAfterAsking()
        {
            Assert.Equal(new[] { "File recovery.log not found!" }, FormRunner.Run(() => new UpdaterMainForm(new[] { "/recover" })));
            var before = LeaveLog();

            // Answering Cancel to the question leaves recovery.log in place.
            var declined = FormRunner.Run(() => new UpdaterMainForm(new[] { "/recover" }), text => DialogResult.Cancel);
            Assert.StartsWith("Unsuccessful installation detected.", declined.Single());
            Assert.True(Exists("recovery.log"));

            // With recovery.log present, a start with no arguments undoes the log. The tick closes
            // the form only once the log is gone and no install runs, so the snapshot below is
            // taken after the rollback.
            FormRunner.Run(() => new UpdaterMainForm(new string[0]), close: () => !Exists("recovery.log") && !Updater.IsInstallingNow);
            Assert.Equal(before, Snapshot());
            Assert.False(Exists("downloads"));
        }
    }
}
