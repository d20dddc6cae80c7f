using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using dorledex.Updating;

[assembly: InternalsVisibleTo("IntelliUpdater.Tests")]

namespace IntelliUpdater
{
    static class Program
    {
        /// <summary>
        /// With no arguments and no recovery.log left in the install folder: the online installer.
        /// Otherwise the updater, started by Intellect with a pass, or with /recover.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (args.Length == 0 && !File.Exists(Updater.LocalPath + "recovery.log"))
                Application.Run(new OnlineInstaller(args));
            else
                Application.Run(new UpdaterMainForm(args));
        }
    }
}
