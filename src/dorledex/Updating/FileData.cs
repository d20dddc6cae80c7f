/*
 * Describes one file or directory entry of an update, locating it by a slash-separated Path
 * (relative to a Version folder), a Name and the kind of Change. The constructor normalises Path
 * so that the derived names can be built by plain concatenation. LocalFileName maps an entry onto
 * a local root folder and refuses entries that would resolve outside it. CreateForDeletedEntry
 * turns a single entry string into a removed record, telling files from directories by a trailing
 * slash.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;

using System.Xml.Serialization;
using System.Drawing;

using Ionic.Zip;


namespace dorledex.Updating
{
    public class FileData
    {
        public string Name;
        public string Path;
        public long Size;
        public bool IsDir;
        public string Version;
        public Change Change;
        /// <summary>
        /// A temporary data field where the FtpDownloader can store
        /// arbitrary string values.
        /// </summary>
        public string Temp;


        /// <summary>
        /// An entry counts as deleted only when its Change is Removed.
        /// </summary>
        public bool Deleted
        {
            get
            {
                return Change == Change.Removed;
            }
        }

        public string FullName
        {
            get { return Path + Name; }
        }

        public string FullNameDOS
        {
            get { return FullName.Replace('/', '\\'); }
        }

        /// <summary>
        /// The slash after Version comes only from Path, so with Version "1.2" and Path "/bin/" the
        /// result is "/1.2/bin/a.dll".
        /// </summary>
        public string AbsoluteFullName
        {
            get { return "/" + Version + Path + Name; }
        }

        /// <summary>
        /// Absolute path - without a file name and without the final slash.
        /// </summary>
        public string AbsoluteFullPath
        {
            get { return "/" + Version + Path; }
        }

        /// <summary>
        /// Path is normalised to forward slashes and always ends with '/', so FullName is Path +
        /// Name; for example "bin\\x" and "a.dll" give Path "bin\\x/" rewritten as "bin/x/" and
        /// FullName "bin/x/a.dll".
        /// </summary>
        public FileData(string path, string name, long size, bool isDir, string version, Change change)
        {
            Name = name;
            Path = path.Replace('\\', '/');
            if (!Path.EndsWith("/"))
                Path = Path + '/';
            Size = size;
            IsDir = isDir;
            Version = version;
            Change = change;
        }

        public string LocalFileName(string root_path)
        {
            // The leading slash is trimmed because Path.Combine returns a rooted second argument
            // unchanged, which would drop root_path.
            string localName = System.IO.Path.Combine(root_path, FullName.TrimStart('/'));

            // An empty root means the current directory; the separator is appended so that a root
            // "C:\\app" does not also accept "C:\\application\\...".
            string rootFull = System.IO.Path.GetFullPath(String.IsNullOrEmpty(root_path) ? "." : root_path);
            if (!rootFull.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                rootFull += System.IO.Path.DirectorySeparatorChar;
            string localFull = System.IO.Path.GetFullPath(localName);
            // GetFullPath resolves ".." segments, so an entry such as "/../x.dll" lands outside
            // the root and is rejected here; the comparison ignores case.
            if (!localFull.StartsWith(rootFull, StringComparison.OrdinalIgnoreCase))
                throw new InvalidDataException("The file \"" + FullName + "\" lies outside of the folder \"" + root_path + "\".");

            return localName;
        }

        public static FileData CreateForDeletedEntry(string entry, string version)
        {
            // A file entry is split at its last '/': "/bin/a.dll" gives path "/bin/" and name
            // "a.dll". With no '/' at all, LastIndexOf is -1, the path becomes "" and the
            // constructor turns it into "/".
            if (!entry.EndsWith("/"))
            {
                string path = entry.Substring(0, entry.LastIndexOf('/') + 1);
                string name = entry.Substring(entry.LastIndexOf('/') + 1);

                return new FileData(path, name, 0, false, version, Change.Removed);
            }
            else
            {
                // A directory entry loses its trailing slash first, so "/bin/sub/" gives path
                // "/bin/" and name "sub"; size -1 goes with IsDir true.
                string ent = entry.Substring(0, entry.Length - 1);
                string path = ent.Substring(0, ent.LastIndexOf('/') + 1);
                string name = ent.Substring(ent.LastIndexOf('/')+1);

                return new FileData(path, name, -1, true, version, Change.Removed);
            }
        }

        public override string ToString()
        {
            return Name + "  (" + Size + ")";
        }
    }
}
