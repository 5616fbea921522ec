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
    /// The navigation supremacy's tracking-URL edit (BSeniorNavigationSupremacy.TrackURL, the entry BatchTrackPara
    /// calls, running the first commit's row worker) on a real SQLite file: the group's name from the joined
    /// select fills the template's parameter on the chosen address, the other address stays, the row is marked.
    /// </summary>
    public class SeniorNavigationSupremacyTrackUrlTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;

        public SeniorNavigationSupremacyTrackUrlTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editordb-navsup-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            mKey = new DBKey { Key = "30043", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, false));
        }

        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        private static void Exec(SQLiteConnection aConn, string aSql)
        {
            using (var comm = aConn.CreateCommand())
            {
                comm.CommandText = aSql;
                comm.Parameters.Add(new SQLiteParameter("@t", DateTime.Now));
                Assert.Equal(1, comm.ExecuteNonQuery());
            }
        }

        [Fact]
        public void TrackUrlFillsTheGroupNameOnTheChosenAddressAndMarksTheRow()
        {
            var helper = new DBHelper(mKey);
            var conn = (SQLiteConnection)helper.Conn;
            Exec(conn, "INSERT INTO JW_Plan (UUID, ID, Name) VALUES (11, 111, 'PlanA')");
            Exec(conn, "INSERT INTO JW_Group (UUID, ID, PlanUUID, PlanID, Name) VALUES (21, 221, 11, 111, 'GroupA')");
            Exec(conn, "INSERT INTO " + JW_SeniorNavigationSupremacy.TableName + " (UUID, ID, PlanUUID, PlanID, GroupUUID, GroupID, ConflictsStatus, RepeatStatus, OnlineStatus, Tag, TagBak, Pause, PauseBak, Repeat, RepeatBak, TargetUrl, TargetUrl1, LocalStatus, LastUpdateTime) VALUES (931, 0, 11, 111, 21, 221, 0, 0, 0, " + (short)ETagType.Default + ", 0, 0, 0, 0, 0, 'a.com/p?old=1', 'b.com/q', '', @t)");
            var template = new MConditionTemplate { IsTransCode = false, TargetURL = "" };
            template.URLModel.URLOpt = EURLEditOpt.Parameter;
            template.URLModel.Coloums = new List<string> { nameof(MSeniorNavigationSupremacy.TargetUrl) };
            template.Conditionitems = new List<MConditionItem>
            {
                new MConditionItem { ParameterName = "unit", ParameterType = new MConditionParameter { ColumnName = EDTypeColumn.推广单元列.ToString(), SpellType = ETrackSpellType.NoSpell } },
            };

            AdvEditResult result = BSeniorNavigationSupremacy.TrackURL(new TaskCommand(), mKey, new List<long> { 931L }, template);

            Assert.True(result.Result);
            using (var comm = conn.CreateCommand())
            {
                comm.CommandText = "SELECT TargetUrl, TargetUrl1, Tag FROM " + JW_SeniorNavigationSupremacy.TableName + " WHERE UUID = 931";
                using (var reader = comm.ExecuteReader())
                {
                    Assert.True(reader.Read());
                    Assert.Equal("http://a.com/p?unit=GroupA", reader.GetString(0));
                    Assert.Equal("b.com/q", reader.GetString(1));
                    Assert.Equal((long)ETagType.Update, reader.GetInt64(2));
                }
            }
        }
    }
}
