// Stand-in for Intellect, the main application. "Intellect.exe <language id> <user id>" serves the
// pipe "Intellect", starts IntelliUpdater.exe from its own folder with a fresh pass, and answers
// the updater's requests until it lets go of the pipe. With no arguments, as the updater starts it
// after an update, it only reports that it runs.
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Text;

public static class Program
{
    public static int Main(string[] args)
    {
        string folder = AppDomain.CurrentDomain.BaseDirectory;
        if (args.Length < 2)
        {
            Console.WriteLine("Intellect is running in " + folder);
            File.AppendAllText(Path.Combine(folder, "intellect.log"), "started " + DateTime.Now.ToString("s") + "\n");
            return 0;
        }

        string pass = Guid.NewGuid().ToString("N");
        using (NamedPipeServerStream pipe = new NamedPipeServerStream("Intellect", PipeDirection.InOut))
        {
            Process updater = Process.Start(Path.Combine(folder, "IntelliUpdater.exe"), pass);
            var connection = pipe.WaitForConnectionAsync();
            while (!connection.Wait(500))
                if (updater.HasExited) return 1;

            Serve(pipe, pass, args[0], args[1]);
            updater.WaitForExit();
            return updater.ExitCode;
        }
    }

    /// <summary>Answers the updater's requests, a line each, until it lets go of the pipe.</summary>
    public static void Serve(Stream pipe, string pass, string languageId, string userId)
    {
        StreamReader reader = new StreamReader(pipe, new UTF8Encoding(false));
        StreamWriter writer = new StreamWriter(pipe, new UTF8Encoding(false)) { AutoFlush = true };
        for (string request; (request = reader.ReadLine()) != null; )
        {
            if (request == "bileciki do kontroli")
                writer.WriteLine(reader.ReadLine() == pass ? "siemka ziooom" : "nie znam cię");
            else if (request == "wystaw język")
                writer.WriteLine("AAAAA! " + languageId);
            else if (request == "who's the bad madafaka?")
                writer.WriteLine("koleś nr " + userId);
            else
                writer.WriteLine("?");
        }
    }
}
