/*
 * Checks the engine's building blocks without a folder or a database. These are TimeEstimater's
 * item counting, size weighting and misuse checks; UpdateData's sort orders and status lookup;
 * FileData's path forms; SqlScript's id parsing and order; SqlZipFile's extraction; and
 * OnlineInstaller.GetExistingFont. Timing assertions use wide ranges, because Thread.Sleep only
 * bounds the time from below.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using dorledex.Updating;
using Ionic.Zip;
using IntelliUpdater;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IntelliUpdater.Tests
{
    /// <summary>The rules that the install rests on, in the first commit's classes.</summary>
    public class RulesTests
    {
        [Fact]
        public void TimeEstimaterCountsItemsAndSkipsACycle()
        {
            TimeEstimater estimater = new TimeEstimater(0, 0) { ThrowExceptions = true };
            // Four items with no sizes, so each counts the same. After two items of at least 20 ms
            // each, at least 40 ms have passed and at least 2 of 4 are done, giving progress 0.5
            // or more.
            estimater.Reset(4);
            for (int i = 0; i < 2; i++)
            {
                estimater.BeginCycle();
                estimater.StartProcessing();
                Thread.Sleep(20);
                estimater.EndProcessing();
            }
            estimater.BeginCycle();
            Assert.InRange(estimater.EstimatedProgress, 0.5f, 1f);
            Assert.InRange(estimater.EstimatedTimeLeft.TotalMilliseconds, 20, 200);
            Assert.InRange(estimater.TimePassed.TotalMilliseconds, 40, 1000);

            estimater.StartProcessing();
            Thread.Sleep(40);
            Assert.InRange(estimater.EstimatedProgress, 0.5f, 0.75f);   // the current item counts once
            // Skipping drops the current item from the total, so TotalItems goes from 4 to 3.
            estimater.SkipCurrentCycle();
            estimater.EndProcessing();
            Assert.Equal(3, estimater.TotalItems);
            Assert.Equal(1, estimater.ItemsCompleted);
            estimater.BeginCycle();
            Assert.InRange(estimater.EstimatedTimeLeft.TotalMilliseconds, 15, 200);   // the items before the skipped one still count
        }

        [Fact]
        public void TimeEstimaterWeighsItemsBySize()
        {
            TimeEstimater estimater = new TimeEstimater(0, 0) { ThrowExceptions = true };
            // Two items with 4,000,000,000 bytes in all, more than an int holds.
            estimater.Reset(2, 4000000000);   // faster than a tick a byte
            Assert.Equal(0f, estimater.EstimatedProgress);
            // Before any item, progress is 0 and the estimated time is MaxValue.
            Assert.Equal(TimeSpan.MaxValue, estimater.EstimatedTime);
            estimater.BeginCycle(1000000000);
            estimater.StartProcessing();
            Thread.Sleep(20);
            estimater.EndProcessing();
            estimater.BeginCycle(3000000000);
            Assert.InRange(estimater.EstimatedProgress, 0.25f, 1f);
            Assert.InRange(estimater.EstimatedTimeLeft.TotalMilliseconds, 40, 300);   // 3 GB at the first item's pace
            // Only the two largest units are shown: 65 s gives "1 min, 5 sec", and 2:03:04 gives
            // "2 h, 3 min" without its seconds.
            Assert.Equal("1 min, 5 sec", TimeEstimater.FormatTime(TimeSpan.FromSeconds(65)));
            Assert.Equal("2 h, 3 min", TimeEstimater.FormatTime(new TimeSpan(2, 3, 4)));
        }

        [Fact]
        public void TimeEstimaterRefusesMisuse()
        {
            TimeEstimater estimater = new TimeEstimater(3) { ThrowExceptions = true };
            // The calls must go BeginCycle, StartProcessing, EndProcessing. A step out of order
            // throws InvalidOperationException, a bad operation name throws ArgumentException, and
            // once ThrowExceptions is off, the same misuse does not throw.
            Assert.Throws<InvalidOperationException>(() => estimater.StartProcessing());   // no BeginCycle
            estimater.BeginCycle();
            estimater.StartProcessing();
            Assert.Throws<InvalidOperationException>(() => estimater.StartInit());
            Assert.Throws<ArgumentException>(() => estimater.AddOperation("processing", false));
            Assert.Throws<ArgumentException>(() => estimater.End("no such"));
            estimater.EndProcessing();
            Assert.Throws<InvalidOperationException>(() => estimater.EndProcessing());
            Assert.Throws<InvalidOperationException>(() => estimater.Unpause());
            estimater.ThrowExceptions = false;
            estimater.Unpause();
        }

        static FileData File(string path, string name, bool isDir = false)
        {
            // Every entry is size 1, version 1.0, and Added.
            return new FileData(path, name, 1, isDir, "1.0", Change.Added);
        }

        [Fact]
        public void UpdateDataSortsFoldersFirstAndDeletesFilesBeforeTheirFolders()
        {
            UpdateData data = new UpdateData();
            data.ChangedOrAdded.AddRange(new[] { File("/", "b.txt"), File("/a/", "c.txt"), File("/", "a", true), File("/a/", "b", true), File("/", "a.txt") });
            data.Deleted.AddRange(new[] { File("/", "a", true), File("/a/", "x.txt"), File("/", "a.txt"), File("/a/", "b", true) });
            // ChangedOrAdded puts folders first, "/a/b" before "/a", then files by name. The
            // delete order puts a folder's contents before the folder itself, so "/a" comes last.
            data.Sort();
            Assert.Equal(new[] { "/a/b", "/a", "/a/c.txt", "/a.txt", "/b.txt" }, data.ChangedOrAdded.Select(f => f.FullName));
            Assert.Equal(new[] { "/a/x.txt", "/a/b", "/a.txt", "/a" }, data.DeletedInDeleteOrder.Select(f => f.FullName));

            // The lookup accepts backslash paths and is case-sensitive, so "/A.txt" is not found.
            Assert.Equal(UpdateData.FileStatus.ChangedOrAdded, data.GetFileStatus("\\a\\c.txt"));
            Assert.Equal(UpdateData.FileStatus.ChangedOrAdded, data.GetFileStatus("/a.txt"));   // in both lists: the first wins
            Assert.Equal(UpdateData.FileStatus.Deleted, data.GetFileStatus("/a/x.txt"));
            Assert.Equal(UpdateData.FileStatus.NotExists, data.GetFileStatus("/A.txt"));
        }

        [Fact]
        public void FileDataPathsAndDeletedEntries()
        {
            // A backslash path without a trailing slash is normalized to "/data/".
            // AbsoluteFullName and AbsoluteFullPath prefix the version folder "/1.1".
            FileData file = new FileData("\\data", "a.txt", 5, false, "1.1", Change.Added);
            Assert.Equal("/data/a.txt", file.FullName);
            Assert.Equal("\\data\\a.txt", file.FullNameDOS);
            Assert.Equal("/1.1/data/a.txt", file.AbsoluteFullName);
            Assert.Equal("/1.1/data/", file.AbsoluteFullPath);
            Assert.Equal(Path.Combine("/root", "data", "a.txt"), file.LocalFileName("/root"));
            // A path that climbs out with ".." is refused when it is mapped into the local folder.
            Assert.Throws<InvalidDataException>(() => new FileData("/../", "x.txt", 1, false, "1.0", Change.Added).LocalFileName("/root"));

            // The path is split into folder and name; a trailing slash marks a folder, whose size
            // is -1.
            FileData deletedFile = FileData.CreateForDeletedEntry("/data/old.txt", "1.1");
            Assert.Equal(new object[] { "/data/", "old.txt", false, true }, new object[] { deletedFile.Path, deletedFile.Name, deletedFile.IsDir, deletedFile.Deleted });
            FileData deletedDir = FileData.CreateForDeletedEntry("/data/help/", "1.1");
            Assert.Equal(new object[] { "/data/", "help", true, -1L }, new object[] { deletedDir.Path, deletedDir.Name, deletedDir.IsDir, deletedDir.Size });
        }

        static SqlScript Script(string name, string version)
        {
            return new SqlScript("/sql/", name, 1, version);
        }

        [Fact]
        public void SqlScriptsRunInVersionThenIdOrder()
        {
            // The ID is the leading number, whether followed by " - ", "-" or ".sql".
            Assert.Equal(12, Script("12 - title.sql", "1.0").ID);
            Assert.Equal(7, Script("7.sql", "1.0").ID);
            Assert.Equal(12, Script("12- title.sql", "1.0").ID);
            // The extension may be in any case but must end the name.
            Assert.Matches(SqlScript.FileNameRegex, "3 - Orders.SQL");
            Assert.DoesNotMatch(SqlScript.FileNameRegex, "readme.sql.txt");

            List<SqlScript> scripts = new List<SqlScript> { Script("1 - a.sql", "1.10"), Script("10 - b.sql", "1.9"), Script("2 - c.sql", "1.9") };
            // Scripts sort by version numerically (1.9 before 1.10), then by ID numerically (2
            // before 10).
            scripts.Sort(SqlScript.Compare);
            Assert.Equal(new[] { "2 - c.sql", "10 - b.sql", "1 - a.sql" }, scripts.Select(s => s.File.Name));
        }

        static ZipFile Zip(params string[] entries)
        {
            ZipFile zip = new ZipFile();
            for (int i = 0; i < entries.Length; i += 2)
                zip.AddEntry(entries[i], entries[i + 1], Encoding.GetEncoding(1250));
            MemoryStream stream = new MemoryStream();
            zip.Save(stream);
            stream.Position = 0;
            return ZipFile.Read(stream);
        }

        [Fact]
        public void SqlZipFileExtractsScriptsOnceEach()
        {
            SqlZipFile zipFile = new SqlZipFile("/1.1/sql/", "scripts.zip", 100, "1.1");
            List<SqlScript> scripts = new List<SqlScript>();
            // Only names matching the script pattern with non-empty text become scripts, so
            // readme.txt and the empty script are skipped. The non-ASCII text comes through
            // unchanged, and each script gets the zip's version.
            zipFile.ExtractScripts(Zip("1 - a.sql", "SELECT 'ą';", "readme.txt", "not a script", "2 - empty.sql", ""), scripts);
            Assert.Equal("1 - a.sql", scripts.Single().File.Name);
            Assert.Equal("SELECT 'ą';", scripts[0].SQL);
            Assert.Equal("1.1", scripts[0].File.Version);

            // A second script with ID 1 for the same version is refused with the version in the
            // message, and the list is left as it was.
            Exception repeated = Assert.ThrowsAny<Exception>(() => zipFile.ExtractScripts(Zip("1 - again.sql", "SELECT 1;"), scripts));
            Assert.Contains("1.1", repeated.Message);
            Assert.Single(scripts);
        }

        [Fact]
        public void GetExistingFontTakesTheFirstInstalledFace()
        {
            // The generic sans-serif face is installed wherever this runs, so it serves as the
            // face that exists.
            string installed = FontFamily.GenericSansSerif.Name;
            float size = 9;
            // Entries are "face : size" separated by commas. The first installed face wins and its
            // size is written to the ref, and later entries are ignored.
            Assert.Equal(installed, OnlineInstaller.GetExistingFont("No Such Face : 20F, " + installed + " : 11.5F, Arial : 12F", ref size));
            Assert.Equal(11.5f, size);
            size = 9;
            // With no installed face, the result is null and the size is left untouched.
            Assert.Null(OnlineInstaller.GetExistingFont("No Such Face : 20F, Nor This : 10F", ref size));
            Assert.Equal(9f, size);
        }
    }
}
