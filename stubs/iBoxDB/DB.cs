// Stand-in for iBoxDB.LocalServer.DB (the iBoxDB embedded database, not served by any registry):
// one database, given by its number and folder. Real work: each table is a JSON file
// <folder>/db<number>/<table>.json that AutoBox reads and writes (see AutoBox).
using System;
using System.Collections.Generic;
using System.IO;

namespace iBoxDB.LocalServer
{
    public class DB : IDisposable
    {
        private readonly DatabaseConfig config;

        public DB(long aDatabaseNumber, string aFolder)
        {
            config = new DatabaseConfig(Path.Combine(aFolder ?? "", "db" + aDatabaseNumber));
        }

        /// <summary>The tables and their keys, to be set before Open.</summary>
        public DatabaseConfig GetConfig()
        {
            return config;
        }

        public AutoBox Open()
        {
            Directory.CreateDirectory(config.Folder);
            return new AutoBox(config);
        }

        public void Dispose()
        {
        }
    }

    public class DatabaseConfig
    {
        internal DatabaseConfig(string aFolder)
        {
            Folder = aFolder;
        }

        internal string Folder { get; private set; }

        /// <summary>The key members of each table, in order.</summary>
        internal Dictionary<string, string[]> Keys { get; } = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Declares a table of T whose rows are told apart by the named members.</summary>
        public DatabaseConfig EnsureTable<T>(string aTable, params string[] aKeyNames)
        {
            Keys[aTable] = aKeyNames ?? new string[0];
            return this;
        }
    }
}
