// Stand-in for Microsoft.WindowsAPICodePack.Taskbar, which no registry serves: the taskbar
// manager only keeps the progress state and value it is given.
namespace Microsoft.WindowsAPICodePack.Taskbar
{
    public enum TaskbarProgressBarState { NoProgress, Indeterminate, Normal, Error, Paused }

    public class TaskbarManager
    {
        public static readonly TaskbarManager Instance = new TaskbarManager();
        public static bool IsPlatformSupported { get { return true; } }

        public TaskbarProgressBarState State { get; private set; }
        public int Value { get; private set; }
        public int Maximum { get; private set; }

        public void SetProgressState(TaskbarProgressBarState state) { State = state; }

        public void SetProgressValue(int currentValue, int maximumValue)
        {
            Value = currentValue;
            Maximum = maximumValue;
        }
    }
}
