/*
 * Two contracts link Updater to the outside. IUpdaterGUI is the window that receives each
 * Operation's state, the progress and the final result. ILogWriter records the steps of an install
 * in its recovery log.
 */
using System.Windows.Forms;

namespace dorledex.Updating
{
    /// <summary>The window that Updater reports an install's progress to.</summary>
    public interface IUpdaterGUI
    {
        void SetOperationStatus(Operation op, OperationState state);
        void SetOperationInfo(Operation op, string info);
        void SetProgressBar(float state);
        void EndUpdate(bool success, string error);
        bool IsDisposed { get; }
        TimeEstimater TimeEstimater { get; }
        void MessageBox(string message);
        DialogResult MessageBox(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon);
    }

    /// <summary>The recovery log of an install.</summary>
    public interface ILogWriter
    {
        void StartBackup(InstallerOperation op, FileData file, string backup);
        void StartOperation(InstallerOperation op, FileData file, string backup);
        void StartOperation();
        void EndOperation();
        void Finish(bool success);
        void DeleteLastEntry();
        void Delete();
    }
}
