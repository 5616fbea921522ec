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
    /// BWindows.Other's clear task (TaskExecute2) on a real SQLite file: the fourth slot is emptied, the other slots kept.
    /// </summary>
    public class WindowsTaskExecuteTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;

        public WindowsTaskExecuteTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editordb-wte-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            mKey = new DBKey { Key = "30079", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, false));
            var helper = new DBHelper(mKey);
            using (var comm = helper.Conn.CreateCommand())
            {
                comm.CommandText = "INSERT INTO " + JW_Windows.TableName + " (UUID, GroupUUID, Tag, Title1, Url1, Title4, Description4, Image4, Url4, LocalStatus) VALUES (@u, 5, " + (short)ETagType.Default + ", 't1', 'a.com/p', 't4', 'd4', 'i4', 'a.com/s', '')";
                comm.Parameters.Add(new SQLiteParameter("@u", 901L));
                Assert.Equal(1, comm.ExecuteNonQuery());
            }
        }

        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        [Fact]
        public void ClearTaskEmptiesTheFourthSlotOnly()
        {
            new BWindows().TaskExecute2(new TaskCommand(), EDataType.Windows, mKey, default, new List<List<long>> { new List<long> { 901L } });

            var columns = new[] { nameof(MWindows.Title1), nameof(MWindows.Title4), nameof(MWindows.Url4) };
            MWindows read = BWindows.GetByIndex(new DBHelper(mKey).Conn, 901L, Array.ConvertAll(columns, c => new SqlColumn { TableName = JW_Windows.TableName, ColumnName = c }));
            Assert.Equal("t1", read.Title1);
            Assert.True(string.IsNullOrEmpty(read.Title4));
            Assert.True(string.IsNullOrEmpty(read.Url4));
        }
    }
}
