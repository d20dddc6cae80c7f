/*
 * Keeps a tab-separated log of installer file operations in a file read and written as code page
 * 1250, flushing after each line so the file shows progress if the process stops. StartBackup and
 * StartOperation(op, file, backup) store the current operation, file and backup path, and the
 * parameterless StartOperation and EndOperation write their lines from that stored state. Entry
 * adds each line it builds to content, which DeleteLastEntry uses to find the byte offset at which
 * to cut the file. On success, Finish renames the log after the time the writer was created.
 */
using System;
using System.Text;
using System.IO;
using System.Security;
using System.Security.Permissions;
using dorledex.Updating;


namespace IntelliUpdater {
	class FileLogWriter : ILogWriter {
		private enum OpLevel {
			StartBackup,
			StartAfterBackup,
			StartWithoutBackup,
			BackupCreated,
			Finished
		}

		private FileStream logfile;
		private StreamWriter log;
		private string logfilename;
		private InstallerOperation op;
		private FileData file;
		private string backup;
		protected string content;
		private DateTime started = DateTime.Now;

		/// <summary>
		/// Throws a SecurityException before the file is opened when code access security denies
		/// write access to filename.
		/// </summary>
		public FileLogWriter(string filename, bool for_recovery) {
			logfilename = filename;

			FileIOPermission p = new FileIOPermission(FileIOPermissionAccess.Write, filename);
			if (!SecurityManager.IsGranted(p))
				throw new SecurityException("Write permission not granted to \"" + filename + "\".");

			// Recovery reopens the existing log, keeps its text and writes after it. A new install
			// uses CreateNew, which throws if the file already exists. The file is always read and
			// written as code page 1250.
			content = for_recovery ? File.ReadAllText(filename, Encoding.GetEncoding(1250)) : "";
			logfile = new FileStream(filename, for_recovery ? FileMode.Open : FileMode.CreateNew, FileAccess.Write, FileShare.Read);
			// Moving to the end makes new entries follow the recovered text; for a new file the
			// end is offset 0.
			logfile.Seek(0, SeekOrigin.End);
			log = new StreamWriter(logfile, Encoding.GetEncoding(1250));
		}

		/// <summary>
		/// Besides writing the BACKUP line, this stores op, file and backup for the parameterless
		/// StartOperation and for EndOperation.
		/// </summary>
		public void StartBackup(InstallerOperation op, FileData file, string backup) {
			log.WriteLine(Entry(OpLevel.StartBackup, op, file, backup));
			log.Flush();
			this.op = op;
			this.file = file;
			this.backup = backup;
		}
		public void StartOperation(InstallerOperation op, FileData file, string backup) {
			log.WriteLine(Entry(OpLevel.StartWithoutBackup, op, file, backup));
			log.Flush();
			this.op = op;
			this.file = file;
			this.backup = backup;
		}
		/// <summary>
		/// Writes the operation line with a BACKUP marker from the fields stored by StartBackup, so
		/// that call must come first.
		/// </summary>
		public void StartOperation() {
			log.WriteLine(Entry(OpLevel.StartAfterBackup, op, file, backup));
			log.Flush();
		}
		public void EndOperation() {
			log.WriteLine(Entry(OpLevel.Finished, op, file, backup));
			log.Flush();
		}
		/// <summary>
		/// The stream is closed first so File.Move can rename the file; a failed run keeps its
		/// original name. For example, a start time of 9:05:07 gives 9.05.07 in the time part of
		/// the new name.
		/// </summary>
		public void Finish(bool success) {
			logfile.Flush();
			logfile.Close();

			if (success)
				File.Move(logfilename, Path.Combine(
					Path.GetDirectoryName(logfilename),
					"install " + started.ToString("yyyy-MM-dd H.mm.ss") + ".log"));
		}
		public void DeleteLastEntry() {
			// Length - 2 skips the trailing CRLF, so LastIndexOf finds the newline that ends the
			// entry before it. For "A\r\nB\r\n", the last '\n' in "A\r\nB" is at 2, so lastline is
			// 3 and "A\r\n" is kept. With no earlier newline, -1 + 1 gives 0 and all text is
			// removed.
			int lastline = content.Substring(0, content.Length - 2).LastIndexOf("\n") + 1;
			string content_without_last = content.Substring(0, lastline);
			long bytes = Encoding.GetEncoding(1250).GetByteCount(content_without_last);

			// Seek and SetLength cut the file at the byte length of the kept text, so the next
			// entry is written where the deleted one began.
			logfile.Seek(bytes, SeekOrigin.Begin);
			logfile.SetLength(bytes);
			logfile.Flush();
			content = content_without_last;
		}
		public void Delete() {
			logfile.Close();
			File.Delete(logfilename);
		}

		/// <summary>
		/// Builds one log line and adds it with CRLF to content, which keeps content equal to the
		/// text written. The operation name is upper-cased with '_' turned into spaces, so a value
		/// named ab_cd logs as AB CD.
		/// </summary>
		private string Entry(OpLevel lvl, InstallerOperation op, FileData file, string backup) {
			string line;
			string OP = op.ToString().ToUpper().Replace('_', ' ');
			switch (lvl) {
				case OpLevel.StartBackup:
					line = "BACKUP\t" +
						file.FullNameDOS + '\t' +
						backup;
					break;
				case OpLevel.BackupCreated:
					line = "BACKUP CREATED";
					break;
				case OpLevel.StartAfterBackup:
					line = OP + '\t' +
						file.FullNameDOS + '\t' +
						"BACKUP" + '\t' +
						backup;
					break;
				case OpLevel.StartWithoutBackup:
					line = OP + '\t' +
						file.FullNameDOS + (file.IsDir ? "\\" : "");
					break;
				case OpLevel.Finished:
					line = "DONE";
					break;
				default: throw new NotImplementedException("Operation level not supported: " + lvl);
			}

			content += line + "\r\n";
			return line;
		}
	}
}
