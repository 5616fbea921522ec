using System;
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
    /// The windows' pre-upload check (BWindows.CheckPara, which UploadCommand runs) on a real SQLite file:
    /// the step is run and reported; the guides' check beside it.
    /// </summary>
    public class WindowsCheckParaTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;

        public WindowsCheckParaTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editordb-wcp-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            mKey = new DBKey { Key = "30078", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, false));
            var helper = new DBHelper(mKey);
            using (var comm = helper.Conn.CreateCommand())
            {
                comm.CommandText = "INSERT INTO " + JW_Windows.TableName + " (UUID, GroupUUID, Tag, Url1, Url2, Url3, Url4, LocalStatus) VALUES (@u, 5, " + (short)ETagType.Default + ", 'http://a.com/p?a=1&{#xl=1}', 'a.com/q', 'a.com/r', 'a.com/s', '')";
                comm.Parameters.Add(new SQLiteParameter("@u", 801L));
                Assert.Equal(1, comm.ExecuteNonQuery());
            }
        }

        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        private MWindows Read()
        {
            var columns = new[] { nameof(MWindows.Url1), nameof(MWindows.Url4), nameof(MWindows.Tag) };
            return BWindows.GetByIndex(new DBHelper(mKey).Conn, 801L, Array.ConvertAll(columns, c => new SqlColumn { TableName = JW_Windows.TableName, ColumnName = c }));
        }

        [Fact]
        public void TheWindowsAndGuidesChecksRunTheirStepAndReportIt()
        {
            // UploadCommand runs each entity's check with its step number; the step is reported whatever the pass did.
            var task = new TaskCommand();
            BWindows.CheckPara(mKey, task, 3);
            Assert.Equal(3, task.CurrrentValue);
            Assert.NotNull(Read());

            // the guides' check selects columns no guides table has: rolled back, its step still reported
            BGuides.CheckPara(mKey, task, 4);
            Assert.Equal(4, task.CurrrentValue);
        }
            [Fact]
        public void RestoreTakesAChangedWindowBackAndDropsAnAddedOne()
        {
            var helper = new DBHelper(mKey);
            using (var comm = helper.Conn.CreateCommand())
            {
                comm.CommandText = "UPDATE " + JW_Windows.TableName + " SET Tag=" + (short)ETagType.Update + ", Url1Bak='http://a.com/old', Title1='new', Title1Bak='old' WHERE UUID=801;"
                    + "INSERT INTO " + JW_Windows.TableName + " (UUID, GroupUUID, Tag, Url1, LocalStatus) VALUES (802, 5, " + (short)ETagType.Add + ", 'a.com/n', '');";
                comm.ExecuteNonQuery();
            }

            Assert.True(BWindows.Restore(new TaskCommand(), mKey, new System.Collections.Generic.List<long> { 801L, 802L }));

            MWindows read = Read();
            Assert.Equal("http://a.com/old", read.Url1);
            Assert.Equal(ETagType.Default, read.Tag);
            Assert.Null(BWindows.GetByIndex(new DBHelper(mKey).Conn, 802L, new SqlColumn { TableName = JW_Windows.TableName, ColumnName = "UUID" }));
        }
            [Fact]
        public void AReplacedWindowIsReadBackWithItsLinksAndPause()
        {
            var window = new MWindows { UUID = 803, GroupUUID = 5, Tag = ETagType.Add, Url2 = "http://a.com/2", Pause = EPause.pause, Repeat = 2, LocalStatus = "" };
            Assert.Equal(1, BWindows.Replace(new DBHelper(mKey).Conn, new System.Collections.Generic.List<MWindows> { window }));

            var columns = new[] { nameof(MWindows.Url2), nameof(MWindows.Pause), nameof(MWindows.Tag) };
            MWindows read = BWindows.GetByIndex(new DBHelper(mKey).Conn, 803L, Array.ConvertAll(columns, c => new SqlColumn { TableName = JW_Windows.TableName, ColumnName = c }));
            Assert.Equal("http://a.com/2", read.Url2);
            Assert.Equal(EPause.pause, read.Pause);
            Assert.Equal(ETagType.Add, read.Tag);
        }
    }
}
