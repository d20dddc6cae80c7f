// Stand-in for the Windows Script Host COM library (IWshRuntimeLibrary), which has no registry
// package and no COM here. Save() writes the shortcut as a small text file, one "Key=Value" a line,
// making its folder where this machine has none (a new user's Desktop).
using System.IO;

namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string TargetPath { get; set; }
        string WorkingDirectory { get; set; }
        string Description { get; set; }
        string IconLocation { get; set; }
        void Save();
    }

    public class WshShellClass
    {
        public object CreateShortcut(string pathLink)
        {
            return new Shortcut(pathLink);
        }

        class Shortcut : IWshShortcut
        {
            readonly string path;
            public string TargetPath { get; set; }
            public string WorkingDirectory { get; set; }
            public string Description { get; set; }
            public string IconLocation { get; set; }

            public Shortcut(string path) { this.path = path; }

            public void Save()
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
                File.WriteAllLines(path, new[] { "TargetPath=" + TargetPath, "WorkingDirectory=" + WorkingDirectory,
                    "Description=" + Description, "IconLocation=" + IconLocation });
            }
        }
    }
}
