/*
 * Represents one SQL update script: its FileData plus, once fetched, its text. The numeric ID
 * comes from the leading digits of the file name, and FileNameRegex describes the full "id -
 * title.sql" pattern. Download fetches the text over FTP through a temporary file, at most once.
 * Compare orders scripts by version first and then by ID.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Collections;

using System.Xml.Serialization;
using System.Text.RegularExpressions;
using System.Drawing;

using Ionic.Zip;


namespace dorledex.Updating
{
    public class SqlScript
    {
        public FileData File { get; set; }
        public string SQL { get; set; }

        public static Regex FileNameRegex
        {
            // For "12 - add table.sql" this captures id "12" and title "add table"; each read
            // builds a new Regex.
            get { return new Regex(@"^(?<id>\d+)\s*-\s*(?<title>.*)\.sql$", RegexOptions.IgnoreCase); }
        }

        public bool Downloaded { get; private set; }

        public int ID
        {
            get 
            {
                // Parses only the leading digits, so "12 - x.sql" gives 12; a name without leading
                // digits, or with a number above int.MaxValue, makes int.Parse throw.
                return int.Parse(Regex.Match(File.Name, @"^\d+").Value);
            }
        }

        public SqlScript(string path, string name, long size, string version)
            : this(new FileData(path, name, size, false, version, Change.Added), null)
        {
        }

        public SqlScript(FileData file, string sql)
        {
            File = file;
            SQL = sql;
            // An empty or null text counts as not downloaded, so Download would fetch it again.
            Downloaded = !String.IsNullOrEmpty(sql);
        }

        public void Download(FtpClient ftp)
        {
            if (Downloaded)
                return;

            // The temp file is named after the script, and any file already there under that name
            // is deleted first.
            string tempfile = Path.Combine(Path.GetTempPath(), Path.GetFileName(File.Name));
            System.IO.File.Delete(tempfile);
            ftp.Download(File.AbsoluteFullName, tempfile);
            SQL = System.IO.File.ReadAllText(tempfile);
            System.IO.File.Delete(tempfile);
            Downloaded = true;
        }

        public static int Compare(SqlScript a, SqlScript b)
        {
            // Versions decide first; only on equal versions does the numeric ID break the tie, so
            // "3 - a.sql" sorts before "10 - b.sql". The signature fits Comparison<SqlScript>.
            if(((Version)a.File.Version).CompareTo((Version)b.File.Version) != 0)
                return (Version)a.File.Version > (Version)b.File.Version ? 1 : -1;
            else
                return Comparer<int>.Default.Compare(a.ID, b.ID);
        }

        public override string ToString()
        {
            // The size is shown only after download, giving "name (size, vX)" rather than "name
            // (vX)".
            return File.Name + " (" + (Downloaded ? Updater.FormatFileSize(File.Size) + ", v" : "v") + File.Version + ")";
        }
    }
}
