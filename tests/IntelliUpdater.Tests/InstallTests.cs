/*
 * Runs full installs, updates and failing or aborted installs through Updater.InstallLastUpdate
 * against the FTP servers at Server and OldServer. The checks cover the installed files, the
 * ordered statuses TestGui records, the install logs and the database contents. DB.GetText lookups
 * and the database connection dialog are covered too, the dialog by driving it from FormRunner's
 * tick. Each test gets a new folder and database from EngineTest.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using dorledex.Core;
using dorledex.Core.AdoDb;
using dorledex.Updating;
using Xunit;

namespace IntelliUpdater.Tests
{
    /// <summary>The online installer's and the updater's install, through Updater and the update server stand-in.</summary>
    public class InstallTests : EngineTest
    {
        /// <summary>
        /// The statuses of a run that finishes every stage; a failing run shares its first five.
        /// </summary>
        static readonly string[] AllDone = { "Downloading Processing", "Downloading Completed", "InstallingFiles Processing",
            "InstallingFiles Completed", "UpgradingDb Processing", "UpgradingDb Completed" };

        [Fact]
        public void InstallsTheLatestVersionIntoANewFolderAndDatabase()
        {
            // A new database has no version yet.
            Assert.Null(Updater.ClientInfoFromDb.Version);
            TestGui gui = Install(true, Updater.ClientInfoFromDb);

            Assert.True(gui.Success, string.Join("\n", gui.Messages));
            Assert.Equal(AllDone, gui.Statuses);
            // Progress ends at exactly 1 after a successful install.
            Assert.Equal(1f, gui.Progress.Last());
            Assert.Equal("Intellect 1.1\n", Read("readme.txt"));
            Assert.Equal("added in 1.1\n", Read("data/new.txt"));
            Assert.True(Exists("data/config.ini") && Exists("Intellect.exe") && Exists("IntelliUpdater.exe"));
            Assert.False(Exists("data/old.txt") || Exists("help") || Exists("recovery.log") || Exists("downloads"));
            // Each install leaves one "install <time>.log", and the work files recovery.log and
            // downloads are gone.
            Assert.Single(Directory.GetFiles(Folder, "install *.log"));

            Assert.Equal("1.1", Updater.ClientInfoFromDb.Version.ToString());
            Assert.Equal("first@example.com", Execute("SELECT email FROM customers"));
            Assert.Equal("0", Execute("SELECT count(*) FROM orders"));
            DB.LID = 2;
            // The install loaded the texts, so language 2 has its own text for 8599 in place of
            // the default.
            Assert.Equal("Aktualizacja plików", DB.GetText(8599, "Updating files"));
        }

        [Fact]
        public void AFailingScriptRollsTheFilesBack()
        {
            // An existing file and folder that the install would change; after the failed install
            // they must be exactly as before.
            File.WriteAllText(Folder + "readme.txt", "mine");
            Directory.CreateDirectory(Folder + "help");
            var before = Snapshot();
            Execute("CREATE TABLE customers (id integer)");   // so that "2 - customers.sql" fails

            // A ClientInfo with no version, as for a first install.
            TestGui gui = Install(true, new ClientInfo());

            Assert.False(gui.Success);
            // The first five statuses match AllDone, and then UpgradingDb reports Error instead of
            // Completed.
            Assert.Equal(AllDone.Take(5).Concat(new[] { "UpgradingDb Error" }), gui.Statuses);
            Assert.Contains("customers", gui.Error);
            // The error text is both passed to EndUpdate and shown as the only message box.
            Assert.Equal(gui.Error, gui.Messages.Single());
            // Progress falls back to 0 once the files are rolled back.
            Assert.Equal(0f, gui.Progress.Last());
            Assert.Equal(before, Snapshot());
            Assert.Null(Updater.ClientInfoFromDb.Version);
        }

        [Fact]
        public void GetTextTakesTheTextOfTheLanguageOrTheDefault()
        {
            // Counts TextCacheRefreshed events from the lookup without a table through the change
            // of DB.LID, which must be exactly one.
            int refreshed = 0;
            System.EventHandler count = delegate { refreshed++; };
            DB.TextCacheRefreshed += count;
            Assert.Equal("Default 5", DB.GetText(8598, "Default {0}", 5));   // no table yet
            Execute("CREATE TABLE texts (id integer, lid integer, text text); INSERT INTO texts VALUES (8598, 2, 'Pobieranie {0}')");
            DB.LID = 2;
            DB.TextCacheRefreshed -= count;

            Assert.Equal(1, refreshed);
            Assert.Equal("Pobieranie 5", DB.GetText(8598, "Default {0}", 5));
            Assert.Equal("Pobieranie {0}", DB.GetText(8598, "Default {0}"));   // formatted only with args
            // An id with no row for language 2 gives the default text.
            Assert.Equal("Default", DB.GetText(8599, "Default"));
        }

        [Fact]
        public void UpdatesAFolderAtAnOlderVersion()
        {
            // Installs 1.0 from OldServer first, then switches back to Server so that the second
            // install is an update to 1.1.
            UseServer(OldServer);
            Assert.True(Install(true, Updater.ClientInfoFromDb).Success);
            Assert.Equal("1.0", Updater.ClientInfoFromDb.Version.ToString());
            Assert.True(Exists("data/old.txt") && Exists("help/index.txt"));
            UseServer(Server);
            Thread.Sleep(1000);   // the log of each install is named by its second

            TestGui gui = Install(false, Updater.ClientInfoFromDb);

            Assert.True(gui.Success, string.Join("\n", gui.Messages));
            Assert.Equal(AllDone, gui.Statuses);
            Assert.StartsWith("4 files, ", gui.Infos.Single());   // two files, a script and a zip of scripts
            Assert.Equal("Intellect 1.1\n", Read("readme.txt"));
            Assert.Equal("added in 1.1\n", Read("data/new.txt"));
            Assert.True(Exists("data/config.ini") && Exists("Intellect.exe"));
            Assert.False(Exists("data/old.txt") || Exists("help") || Exists("recovery.log") || Exists("downloads"));
            // There is one log per install; the Sleep above keeps their names apart.
            Assert.Equal(2, Directory.GetFiles(Folder, "install *.log").Length);
            Assert.Equal("1.1", Updater.ClientInfoFromDb.Version.ToString());
            Assert.Equal("first@example.com", Execute("SELECT email FROM customers"));
            Assert.Equal("0", Execute("SELECT count(*) FROM orders"));
        }

        [Fact]
        public void AtTheLatestVersionNothingIsNeeded()
        {
            Assert.True(Install(true, Updater.ClientInfoFromDb).Success);
            // The Sleep keeps a second log's name distinct, so the single log found below shows
            // that nothing was installed.
            Thread.Sleep(1000);

            TestGui gui = Install(false, Updater.ClientInfoFromDb);

            Assert.True(gui.Success, string.Join("\n", gui.Messages));
            // Downloading starts, finds nothing newer and reports NotNeeded; the later stages
            // report NotNeeded without starting.
            Assert.Equal(new[] { "Downloading Processing", "Downloading NotNeeded", "InstallingFiles NotNeeded", "UpgradingDb NotNeeded" }, gui.Statuses);
            Assert.Single(Directory.GetFiles(Folder, "install *.log"));
        }

        static form_NewDbConnection Dialog()
        {
            // The visible connection dialog, or null; it is called from FormRunner's tick, on the
            // dialog's thread.
            return Application.OpenForms.OfType<form_NewDbConnection>().FirstOrDefault(f => f.Visible);
        }

        [Fact]
        public void TheConnectionDialogSaysWhyItCannotConnectAndKeepsWhatConnects()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Folder);   // a new user's settings
            CAdoConfigDB asked = null;
            string[] passwords = { "wrong", "intellect" };
            int tried = 0, answered = 0;
            // On each tick, tryNext fills in the test database and the next password and clicks OK
            // through BeginInvoke, so the click runs after the tick returns. The tried > answered
            // guard waits until the previous error box has been answered. After the second,
            // successful try, tried is 2 and answered is 1, so no third try reads past the
            // passwords.
            Action tryNext = () =>
            {
                form_NewDbConnection dialog = Dialog();
                if (dialog == null || tried > answered) return;   // the dialog is open, and the last try answered
                dialog.Controls["tbDatabase"].Text = DB.Config.Database;
                dialog.Controls["tbPassword"].Text = passwords[tried++];
                dialog.BeginInvoke(new Action(((Button)dialog.AcceptButton).PerformClick));
            };

            var messages = FormRunner.Show(() => asked = form_NewDbConnection.Ask(), text => { answered++; return DialogResult.OK; }, tryNext);

            // Only the wrong password produces a message; the right one closes the dialog.
            Assert.StartsWith("Cannot connect to the database:", messages.Single());
            Assert.Equal(2, tried);
            Assert.Equal(DB.Config.Database, asked.Database);
            // Load reads back the saved settings, so what connected was also saved.
            Assert.Equal(DB.Config.Database, CAdoConfigDB.Load().Database);

            // Clicking Cancel makes Ask return null.
            Action cancel = () => { form_NewDbConnection dialog = Dialog(); if (dialog != null) dialog.BeginInvoke(new Action(((Button)dialog.CancelButton).PerformClick)); };
            FormRunner.Show(() => asked = form_NewDbConnection.Ask(), null, cancel);
            Assert.Null(asked);
            // Clears the variable so that later tests use the default settings location.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", null);
        }
    }
}
