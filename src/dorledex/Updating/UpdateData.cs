/*
 * Holds the result of an update check: a version, a max-version flag, file lists split into
 * changed-or-added, deleted and unchanged, plus SQL scripts and SQL zip files. Sort orders each
 * file list with this class's own comparer, GetFileStatus looks a path up across the three file
 * lists, and DeletedInDeleteOrder returns a separately sorted copy of the deleted list.
 */
namespace dorledex.Updating
{
    using System;
    using System.Collections.Generic;

    public class UpdateData : IComparer<FileData>
    {
        Version version;
        public Version Version
        {
            get { return version; }
            internal set { version = value; }
        }

        bool alreadyAtMaxVersion;
        public bool AlreadyAtMaxVersion
        {
            get { return alreadyAtMaxVersion; }
            internal set { alreadyAtMaxVersion = value; }
        }
        List<FileData> changedOrAdded;
        public List<FileData> ChangedOrAdded
        {
            get { return changedOrAdded; }
            internal set { changedOrAdded = value; }
        }
        List<FileData> deleted;
        public List<FileData> Deleted
        {
            get { return deleted; }
            internal set { deleted = value; }
        }

        List<FileData> notChanged;
        public List<FileData> NotChanged
        {
            get { return notChanged; }
            internal set { notChanged = value; }
        }

        public List<FileData> DeletedInDeleteOrder
        {
            get
            {
                // Copies Deleted on every read, so sorting leaves Deleted's own order untouched
                // and each access builds and sorts a new list.
                List<FileData> r = new List<FileData>(Deleted);
                r.Sort(CompareInDeleteOrder);
                return r;
            }
        }

        List<SqlScript> scripts;
        public List<SqlScript> Scripts
        {
            get { return scripts; }
            internal set { scripts = value; }
        }

        List<SqlZipFile> sqlZipFiles;
        public List<SqlZipFile> SqlZipFiles
        {
            get { return sqlZipFiles; }
            internal set { sqlZipFiles = value; }
        }

        /// <summary>
        /// A fresh instance has empty, non-null lists; Version stays null unless the other
        /// constructor is used.
        /// </summary>
        public UpdateData()
        {
            ChangedOrAdded = new List<FileData>();
            Deleted = new List<FileData>();
            NotChanged = new List<FileData>();
            Scripts = new List<SqlScript>();
            SqlZipFiles = new List<SqlZipFile>();
        }

        public UpdateData(Version version)
            : this()
        {
            this.Version = version;
        }

        public void Sort()
        {
            // This instance is the IComparer here, so the three file lists are ordered by Compare
            // below.
            ChangedOrAdded.Sort(this);
            Deleted.Sort(this);
            NotChanged.Sort(this);
            Scripts.Sort(SqlScript.Compare);
            SqlZipFiles.Sort(SqlZipFile.Compare);
        }

        public enum FileStatus { NotExists, ChangedOrAdded, Deleted, NotChanged };

        public FileStatus GetFileStatus(string filename)
        {
            // Backslashes become '/' so such paths can match FullName; a null filename throws
            // here. The lists are searched in order, so a name present in several lists reports
            // the first.
            filename = filename.Replace('\\', '/');
            foreach (FileData item in ChangedOrAdded)
                if (item.FullName == filename) return FileStatus.ChangedOrAdded;
            foreach (FileData item in Deleted)
                if (item.FullName == filename) return FileStatus.Deleted;
            foreach (FileData item in NotChanged)
                if (item.FullName == filename) return FileStatus.NotChanged;
            return FileStatus.NotExists;
        }

        #region IComparer<FileData> Members

        /// <summary>
        /// Directories come before files; then the negated last-slash index puts a later slash
        /// first: 'a/b/c' (index 3, key -3) precedes 'a/b' (key -1), and a name with no slash
        /// (index -1, key 1) sorts last. Ties fall back to string comparison.
        /// </summary>
        public int Compare(FileData x, FileData y)
        {
            if (x.IsDir != y.IsDir)
                return Comparer<int>.Default.Compare(x.IsDir ? 0 : 1, y.IsDir ? 0 : 1);
            int i1 = -x.FullName.LastIndexOf('/'), i2 = -y.FullName.LastIndexOf('/');
            if (i1 != i2) return Comparer<int>.Default.Compare(i1, i2);
            return Comparer<string>.Default.Compare(x.FullName, y.FullName);
        }

        /// <summary>
        /// Slash position is checked before the directory flag: file 'x/y/f' (key -3) precedes
        /// directory 'x/y' (key -1), and at equal keys files come before directories.
        /// </summary>
        public int CompareInDeleteOrder(FileData x, FileData y)
        {
            int i1 = -x.FullName.LastIndexOf('/'), i2 = -y.FullName.LastIndexOf('/');
            if (i1 != i2) return Comparer<int>.Default.Compare(i1, i2);
            if (x.IsDir != y.IsDir)
                return Comparer<int>.Default.Compare(x.IsDir ? 1 : 0, y.IsDir ? 1 : 0);
            return Comparer<string>.Default.Compare(x.FullName, y.FullName);
        }

        #endregion
    }
}
