using System;
using System.IO;
using System.Xml.Serialization;
using Npgsql;

namespace dorledex.Core.AdoDb
{
    /// <summary>
    /// The PostgreSQL connection settings. The ones confirmed last are kept in the user's
    /// application data, where the updater started later by Intellect finds them.
    /// </summary>
    public class CAdoConfigDB
    {
        public string Host = "localhost";
        public int Port = 5432;
        public string Database = "intellect";
        public string User = "intellect";
        public string Password = "";

        static string FileName
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "IntelliUpdater", "database.xml"); }
        }

        public string ConnectionString
        {
            get
            {
                return new NpgsqlConnectionStringBuilder { Host = Host, Port = Port, Database = Database,
                    Username = User, Password = Password }.ToString();
            }
        }

        /// <summary>The settings this user saved last, or null.</summary>
        public static CAdoConfigDB Load()
        {
            if (!File.Exists(FileName)) return null;
            using (FileStream stream = File.OpenRead(FileName))
                return (CAdoConfigDB)new XmlSerializer(typeof(CAdoConfigDB)).Deserialize(stream);
        }

        public void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FileName));
            using (FileStream stream = File.Create(FileName))
                new XmlSerializer(typeof(CAdoConfigDB)).Serialize(stream, this);
        }
    }
}
