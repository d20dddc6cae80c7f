using System;
using System.Collections.Generic;
using dorledex.Core.AdoDb;
using Npgsql;

namespace dorledex.Core
{
    /// <summary>
    /// The database of the Intellect application: its connection settings and the texts of the
    /// user's language (table texts, see schema.sql).
    /// </summary>
    public static class DB
    {
        static CAdoConfigDB config = CAdoConfigDB.Load();
        static int lid = 1;
        static Dictionary<int, string> texts;

        /// <summary>Raised when the texts are to be read again: a new Config or LID.</summary>
        public static event EventHandler TextCacheRefreshed;

        /// <summary>The connection settings; at start the ones last confirmed by this user, if any.</summary>
        public static CAdoConfigDB Config
        {
            get { return config; }
            set { config = value; RefreshTexts(); }
        }

        /// <summary>The language of the texts.</summary>
        public static int LID
        {
            get { return lid; }
            set { lid = value; RefreshTexts(); }
        }

        /// <summary>The user of the main application.</summary>
        public static int UID { get; set; }

        /// <summary>
        /// The text with this id in the language LID, or the default where the database has none.
        /// The text is formatted with args only when args are given.
        /// </summary>
        public static string GetText(int id, string defaultText, params object[] args)
        {
            string text;
            lock (typeof(DB))
            {
                if (texts == null) texts = ReadTexts();
                if (!texts.TryGetValue(id, out text)) text = defaultText;
            }
            return args.Length > 0 ? String.Format(text, args) : text;
        }

        /// <summary>Opens a connection with Config.</summary>
        public static NpgsqlConnection Connect()
        {
            if (config == null)
                throw new InvalidOperationException("The database connection is not set up.");
            NpgsqlConnection connection = new NpgsqlConnection(config.ConnectionString);
            connection.Open();
            return connection;
        }

        static void RefreshTexts()
        {
            lock (typeof(DB)) texts = null;
            if (TextCacheRefreshed != null) TextCacheRefreshed(null, EventArgs.Empty);
        }

        static Dictionary<int, string> ReadTexts()
        {
            Dictionary<int, string> result = new Dictionary<int, string>();
            if (config == null) return result;
            try
            {
                using (NpgsqlConnection connection = Connect())
                using (NpgsqlCommand cmd = new NpgsqlCommand("SELECT id, text FROM texts WHERE lid = @lid", connection))
                {
                    cmd.Parameters.AddWithValue("lid", lid);
                    using (NpgsqlDataReader reader = cmd.ExecuteReader())
                        while (reader.Read()) result[reader.GetInt32(0)] = reader.GetString(1);
                }
            }
            catch (NpgsqlException) { }   // no server, or no table yet: the default texts are used
            return result;
        }
    }
}
