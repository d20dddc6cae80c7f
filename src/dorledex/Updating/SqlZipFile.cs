/*
 * Downloads one zipped batch of SQL scripts over FTP into the temp folder, reads each entry whose
 * name matches the script-name pattern, and appends it as a SqlScript to a list the caller owns.
 * DownloadAndExtract drives the flow and hands the archive to ExtractScripts, which consumes and
 * disposes it; Compare orders archives by version.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Ionic.Zip;

namespace dorledex.Updating
{
    public class SqlZipFile
    {
        public string FilePath { get; private set; }
        public string FileName { get; set; }
        /// <summary>
        /// Set only after download and extraction both succeed; once true, later DownloadAndExtract
        /// calls return without touching the FTP server or the list.
        /// </summary>
        public bool Downloaded { get; private set; }
        public long Size { get; set; }
        public string Version { get; set; }


        public SqlZipFile(string filePath, string fileName, long size, string version)
        {
            FilePath = filePath;
            FileName = fileName;
            Size = size;
            Version = version;
            Downloaded = false;
        }

        public void DownloadAndExtract(FtpClient ftp, List<SqlScript> scripts)
        {
            if (Downloaded)
                return;
            try
            {
                string tempFilePath = Path.GetTempPath() + FileName;
                // Clears any leftover file of the same name so the download starts fresh;
                // File.Delete does nothing when the file is absent.
                File.Delete(tempFilePath);
                ftp.ChangeDir(FilePath);
                ftp.Download(FileName, tempFilePath, false);
                // ExtractScripts disposes the archive in its own finally, which runs before this
                // finally deletes the temp copy, whether extraction succeeds or throws.
                try { ExtractScripts(ZipFile.Read(tempFilePath),scripts); }
                finally { File.Delete(tempFilePath); }
                Downloaded = true;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public void ExtractScripts(ZipFile zipArchive, List<SqlScript> scripts)
        {
            if (zipArchive == null) return;
            MemoryStream ms = null;
            StreamReader sr = null;
            try
            {
                foreach (ZipEntry entry in zipArchive.Entries)
                {
                    // Entries not matching SqlScript.FileNameRegex are skipped, so other files in
                    // the archive are ignored.
                    if (!SqlScript.FileNameRegex.IsMatch(entry.FileName))
                        continue;

                    ms = new MemoryStream();
                    entry.Extract(ms);
                    if (ms.Length > 0)
                    {
                        ms.Position = 0;
                        // Script text is decoded with code page 1250.
                        sr = new StreamReader(ms, Encoding.GetEncoding(1250));
                        var scriptSource = sr.ReadToEnd();
                        // Size is the decompressed byte length, and each script is tagged with
                        // this archive's Version and marked as added.
                        var filedata = new FileData("", entry.FileName, sr.BaseStream.Length, false, Version, Change.Added);
                        var sqlScript = new SqlScript(filedata, scriptSource);
                        // IDs must be unique across the whole list, including scripts added from
                        // earlier archives; a repeat throws, leaving scripts already added in the
                        // list.
                        if (scripts.Where(s => s.ID == sqlScript.ID).Count() > 0)
                            throw new Exception(String.Format("Skrypt o ID ={0} został powtórzony w wersji {1}", sqlScript.ID, Version));
                        scripts.Add(sqlScript);
                        sr.Close();
                        ms.Close();

                    }

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (ms != null) ms.Close();
                if (sr != null) sr.Close();
                // Disposed even on failure, so callers must not reuse the archive they pass in.
                zipArchive.Dispose();
            }
        }

        /// <summary>
        /// Orders archives by version for List.Sort. Both strings are cast to Version and compared,
        /// so strings that parse to equal versions compare as 0.
        /// </summary>
        public static int Compare(SqlZipFile a, SqlZipFile b)
        {
            // Only 1, -1 or 0 is returned, giving List.Sort ascending version order.
            if (((Version)a.Version).CompareTo((Version)b.Version) != 0)
                return ((Version)a.Version > (Version)b.Version) ? 1 : -1;
            return 0;
        }
    }
}
