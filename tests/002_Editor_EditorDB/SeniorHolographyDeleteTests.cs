using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.DalSQLite.Manager;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Xunit;

namespace Tests.EditorDB
{
    /// <summary>
    /// The holography's delete (BSeniorHolography.6) on a real SQLite file: a row still tagged Add (never uploaded)
    /// is removed outright; its select read no Tag, so every row took the tag-and-keep path.
    /// </summary>
    public class SeniorHolographyDeleteTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;
        public SeniorHolographyDeleteTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editordb-holodel-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            mKey = new DBKey { Key = "30079", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, false));
        }
        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }
        [Fact]
        public void DeleteRemovesARowNeverUploaded()
        {
            var m = new MSeniorHolography { GroupUUID = 5, Title = "t" };
            BSeniorHolography.SetAddDefaultBase(mKey, m);
            m.UUID = 921L; m.Tag = ETagType.Add; m.LocalStatus = ""; m.LastUpdateTime = DateTime.Now;
            var getters = Array.FindAll(typeof(MSeniorHolography).GetMethods(), x => x.Name.StartsWith("SqlGet") && x.GetParameters().Length == 0);
            var names = Array.ConvertAll(getters, x => x.Name.Substring(6));
            using (var comm = new DBHelper(mKey).Conn.CreateCommand())
            {
                comm.CommandText = "INSERT INTO " + JW_SeniorHolography.TableName + " (" + string.Join(",", names) + ") VALUES (@" + string.Join(",@", names) + ")";
                for (int i = 0; i < getters.Length; i++) comm.Parameters.Add(new SQLiteParameter("@" + names[i], getters[i].Invoke(m, null) ?? ""));
                Assert.Equal(1, comm.ExecuteNonQuery());
            }
            Assert.True(BSeniorHolography.Delete(new TaskCommand(), mKey, new List<long> { 921L }));
            Assert.Null(BSeniorHolography.GetByIndex(new DBHelper(mKey).Conn, 921L));
        }
    }
}
