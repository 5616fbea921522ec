using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.DalSQLite.Manager;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Xunit;

namespace Tests.EditorDB
{
    /// <summary>
    /// BSeniorBooth.SeniorBoothInvalidClear (BSeniorBooth.SeniorBoothInvalidClear) on a real SQLite file: the chosen rows get the new
    /// value and one error entry for the checked column, the other columns' errors stay, other rows are untouched.
    /// </summary>
    public class SeniorBoothInvalidClearTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;

        public SeniorBoothInvalidClearTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editordb-bic-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            mKey = new DBKey { Key = "30018", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, false));
        }

        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        private static object Scalar(DbConnection aConn, string aSql, long aUuid)
        {
            using (DbCommand cmd = aConn.CreateCommand())
            {
                cmd.CommandText = aSql;
                cmd.Parameters.Add(new SQLiteParameter("@u", aUuid));
                return cmd.ExecuteScalar();
            }
        }

        [Fact]
        public void ChosenRowsGetTheValueAndOneErrorOnTheColumn_OtherErrorsAndRowsStay()
        {
            var helper = new DBHelper(mKey);
            string old = JsonHelper.SerializeObject(new List<LocalStatusModel>
            {
                new LocalStatusModel { ColumnName = "Title", ErrorCode = 1 },
                new LocalStatusModel { ColumnName = "Title", ErrorCode = 2 },
                new LocalStatusModel { ColumnName = "ShowUrl", ErrorCode = 3 },
            });
            var uuids = new List<long>();
            for (int i = 0; i < 3; i++)
            {
                long uuid = GuidFactory.GetGuid(mKey);
                using (DbCommand cmd = helper.Conn.CreateCommand())
                {
                    cmd.CommandText = "INSERT INTO " + JW_SeniorBooth.TableName +
                        " (UUID, ID, PlanUUID, PlanID, GroupUUID, GroupID, ConflictsStatus, RepeatStatus, OnlineStatus, Tag, TagBak, Pause, PauseBak, Repeat, RepeatBak," +
                        " Title, TitleBak, LocalStatus, LastUpdateTime) VALUES (@u, 0, 11, 0, 21, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 'old', 'old', @s, '2026-01-01 00:00:00')";
                    cmd.Parameters.Add(new SQLiteParameter("@u", uuid));
                    cmd.Parameters.Add(new SQLiteParameter("@s", old));
                    cmd.ExecuteNonQuery();
                }
                uuids.Add(uuid);
            }
            var comm = new TaskCommand(mKey, "task", null);

            BSeniorBooth.TaskResult result = BSeniorBooth.SeniorBoothInvalidClear(comm, helper, new TreeEditStatusFactory(mKey),
                "Title", "new", "Title", uuids.Take(2).ToList(), false);

            Assert.Equal(BSeniorBooth.TaskResult.Success, result);
            foreach (long uuid in uuids.Take(2))
            {
                Assert.Equal("new", Scalar(helper.Conn, "SELECT Title FROM " + JW_SeniorBooth.TableName + " WHERE UUID=@u", uuid));
                var errors = JsonHelper.Deserialize<List<LocalStatusModel>>((string)Scalar(helper.Conn, "SELECT LocalStatus FROM " + JW_SeniorBooth.TableName + " WHERE UUID=@u", uuid));
                Assert.Equal(new[] { ("ShowUrl", 3L), ("Title", eResStringEditor.COM_1022) },
                    errors.Select(e => (e.ColumnName, e.ErrorCode)).OrderBy(e => e.ColumnName).ToArray());
            }
            Assert.Equal("old", Scalar(helper.Conn, "SELECT Title FROM " + JW_SeniorBooth.TableName + " WHERE UUID=@u", uuids[2]));
            Assert.Equal(old, Scalar(helper.Conn, "SELECT LocalStatus FROM " + JW_SeniorBooth.TableName + " WHERE UUID=@u", uuids[2]));
        }
    }
}
