using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.BLL.ImportExport.Export;
using Editor.BLL.ImportExport.Import;
using Editor.DalSQLite.Manager;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Common.Export;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Pro.Common.Log;
using Xunit;

namespace Tests.Editor
{
    /// <summary>
    /// Account import from a cloud backup: BackupImport downloads the zip from the backup's
    /// address (a server on this machine), unzips it and swaps the account's database.
    /// </summary>
    [Collection("EditorDB folder")]
    public class BackupImportTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;

        public BackupImportTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "backup-import-" + Guid.NewGuid().ToString("N"));
            MyLogParent.LogFolder = mDir;
            DBFileManager.DBFolder = Path.Combine(mDir, "db");
            EditorConfig.DelEditorDBDataPath = Path.Combine(mDir, "del");
            mKey = new DBKey { Key = "30003", DBType = EDBType.EditorDB };
        }

        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        private long AddPlan(string aName)
        {
            var plan = new MPlan { Name = aName };
            BPlan.SetAddDefault(mKey, plan);
            Assert.Equal(1, BPlan.Insert(new DBHelper(mKey).Conn, new List<MPlan> { plan }));
            return plan.UUID;
        }

        /// <summary>
        /// The account's database as the program makes it, holding one plan, exported as a backup
        /// through JWBackExport; gives the backup's zip.
        /// </summary>
        private byte[] ExportedBackup(out long aPlan, string aSql = null)
        {
            Assert.True(DBFileManager.InitDatabase(mKey, true));
            aPlan = AddPlan("Backup plan");
            if (aSql != null)
            {
                var command = new DBHelper(mKey).Conn.CreateCommand();
                command.CommandText = aSql;
                command.ExecuteNonQuery();
            }
            string target = Path.Combine(mDir, "backup.edb");
            Assert.True(new JWBackExport(new TaskCommand { Key = mKey }, mKey, new ExportSelectModel { FilePath = target }).Export());
            return Zip(mKey.Key + ".edb", File.ReadAllBytes(target));
        }

        private static byte[] Zip(string aEntryName, byte[] aContent)
        {
            using (var stream = new MemoryStream())
            {
                using (var archive = new ZipArchive(stream, ZipArchiveMode.Create))
                using (var entry = archive.CreateEntry(aEntryName).Open())
                {
                    entry.Write(aContent, 0, aContent.Length);
                }
                return stream.ToArray();
            }
        }

        /// <summary>A server on this machine that answers every request with one body.</summary>
        private static HttpListener Serve(byte[] body, out string url)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            url = "http://127.0.0.1:" + port + "/backup.zip";
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (listener.IsListening)
                    {
                        var ctx = listener.GetContext();
                        ctx.Response.OutputStream.Write(body, 0, body.Length);
                        ctx.Response.Close();
                    }
                }
                catch (HttpListenerException) { }
                catch (ObjectDisposedException) { }
            }) { IsBackground = true }.Start();
            return listener;
        }

        private bool Import(byte[] aZip)
        {
            var server = Serve(aZip, out string url);
            try
            {
                return new BackupImport(new TaskCommand { Key = mKey }, mKey, new CloudBackupModel { DownloadPath = url }).Import();
            }
            finally
            {
                server.Stop();
            }
        }

        [Fact]
        public void ImportGivesBackTheExportedRows()
        {
            byte[] zip = ExportedBackup(out long backupPlan);
            long laterPlan = AddPlan("Later plan");

            Assert.True(Import(zip));

            var conn = new DBHelper(mKey).Conn;
            Assert.Equal("Backup plan", BPlan.GetByIndex(conn, backupPlan).Name);
            Assert.Null(BPlan.GetByIndex(conn, laterPlan));
        }

        [Fact]
        public void ABackupThatTheUpdateCannotBringUpFailsAndKeepsTheCurrentDatabase()
        {
            // A backup of an older program: its later steps alter tables that it lacks.
            byte[] zip = ExportedBackup(out long backupPlan, "UPDATE JW_DBInfo SET Version = '20200701';");
            long laterPlan = AddPlan("Later plan");

            Assert.False(Import(zip));

            Assert.Equal("Later plan", BPlan.GetByIndex(new DBHelper(mKey).Conn, laterPlan).Name);
        }

        [Fact]
        public void ABackupWithoutDatabaseFileFailsAndPutsTheOldDatabaseBack()
        {
            Assert.True(DBFileManager.InitDatabase(mKey, true));
            long currentPlan = AddPlan("Current plan");

            Assert.False(Import(Zip("readme.txt", new byte[] { 1, 2, 3 })));

            Assert.Equal("Current plan", BPlan.GetByIndex(new DBHelper(mKey).Conn, currentPlan).Name);
        }
    }
}
