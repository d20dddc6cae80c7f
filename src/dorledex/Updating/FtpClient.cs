using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;

namespace dorledex.Updating
{
    /// <summary>A client of the update server, with anonymous login, in binary mode.</summary>
    public class FtpClient
    {
        // a line of a Unix-style listing: "drwxr-xr-x 1 owner group 4096 Dec 14 01:23 name"
        static readonly Regex ListingLine = new Regex(@"^(?<type>.)\S*\s+\S+\s+\S+\s+\S+\s+(?<size>\d+)\s+\S+\s+\S+\s+\S+\s(?<name>.+)$");
        readonly Uri server;
        string currentDir = "/";

        public FtpClient(string url)
        {
            server = new Uri(url);
        }

        /// <summary>The folder that relative names are taken from.</summary>
        public void ChangeDir(string dir)
        {
            currentDir = Resolve(dir);
        }

        public void Download(string remoteFile, string localFile)
        {
            Download(remoteFile, localFile, true);
        }

        /// <summary>Downloads a file; without overwrite, a local file that exists is an error.</summary>
        public void Download(string remoteFile, string localFile, bool overwrite)
        {
            using (WebResponse response = Request(remoteFile, WebRequestMethods.Ftp.DownloadFile).GetResponse())
            using (Stream stream = response.GetResponseStream())
            using (FileStream file = new FileStream(localFile, overwrite ? FileMode.Create : FileMode.CreateNew))
                stream.CopyTo(file);
        }

        /// <summary>The files and folders in a folder.</summary>
        public List<(string Name, bool IsDir, long Size)> List(string dir)
        {
            var entries = new List<(string Name, bool IsDir, long Size)>();
            using (WebResponse response = Request(dir.TrimEnd('/') + "/", WebRequestMethods.Ftp.ListDirectoryDetails).GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                for (string line; (line = reader.ReadLine()) != null; )
                {
                    Match m = ListingLine.Match(line);
                    if (m.Success) entries.Add((m.Groups["name"].Value, m.Groups["type"].Value == "d", long.Parse(m.Groups["size"].Value)));
                }
            return entries;
        }

        string Resolve(string path)
        {
            return path.StartsWith("/") ? path : currentDir.TrimEnd('/') + "/" + path;
        }

        FtpWebRequest Request(string path, string method)
        {
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(new Uri(server, Resolve(path)));
            request.Method = method;
            request.UseBinary = true;
            return request;
        }
    }
}
