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
using Editor.Domain.SQL.Model;
using Xunit;

namespace Tests.EditorDB
{
    /// <summary>
    /// The account tracking parameter of the sub-chain component (BSeniorSubChain.CheckPara) on a
    /// real SQLite file: every address column of every row gets "xl=&lt;account&gt;", the row is marked
    /// changed, and the row's errors are those of its new values.
    /// </summary>
    public class SeniorSubChainTrackParaTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;

        public SeniorSubChainTrackParaTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editordb-subchain-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            mKey = new DBKey { Key = "30032", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, false));
        }

        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        [Fact]
        public void CheckParaAddsTheAccountParameterToEveryAddress()
        {
            // The row is written with the test's own SQL: the insert and replace commands of the
            // build's sub-chain data access (DSeniorSubChain.cs, .2) name another table's columns.
            var helper = new DBHelper(mKey);
            using (var comm = helper.Conn.CreateCommand())
            {
                comm.CommandText = "INSERT INTO " + JW_SeniorSubChain.TableName + " (UUID, GroupUUID, Tag, TargetUrl, Target1, Title, LocalStatus) VALUES (@u, 5, " + (short)ETagType.Default + ", 'a.com/p', 'b.com/q?x=1', 't', '')";
                comm.Parameters.Add(new SQLiteParameter("@u", 901L));
                Assert.Equal(1, comm.ExecuteNonQuery());
            }

            BSeniorSubChain.CheckPara(mKey, new TaskCommand(), 1);

            var columns = new[] { nameof(MSeniorSubChain.TargetUrl), nameof(MSeniorSubChain.Target1), nameof(MSeniorSubChain.Tag), nameof(MSeniorSubChain.LocalStatus) };
            var read = BSeniorSubChain.GetByIndex(new DBHelper(mKey).Conn, 901L, Array.ConvertAll(columns, c => new SqlColumn { TableName = JW_SeniorSubChain.TableName, ColumnName = c }));
            Assert.Equal("http://a.com/p?xl=30032", read.TargetUrl);
            Assert.Equal("http://b.com/q?x=1&xl=30032", read.Target1);
            Assert.Equal(ETagType.Update, read.Tag);
            Assert.Contains("\"Title\"", read.LocalStatus);
        }
    }
}
