namespace dorledex.Updating
{
    /// <summary>The steps of an install, one row each in the forms.</summary>
    public enum Operation { Downloading, InstallingFiles, UpgradingDb }

    public enum OperationState { Unknown, NotNeeded, Waiting, Processing, Completed, Error, Warning }

    /// <summary>What a version does to a file.</summary>
    public enum Change { Added, Removed }

    /// <summary>The items of the recovery log, written upper case with '_' as a space.</summary>
    public enum InstallerOperation { Create_dir, Copy_file, Replace_file, Delete_file, Delete_dir }

    /// <summary>What the updater knows of the installed client.</summary>
    public class ClientInfo
    {
        /// <summary>The version the database is at; null for a new database.</summary>
        public Version Version;
    }
}
