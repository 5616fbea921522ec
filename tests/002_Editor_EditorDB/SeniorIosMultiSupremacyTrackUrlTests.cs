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
    /// The iOS multi-supremacy's tracking-URL edit (BSeniorIosMultiSupremacy.TrackURL, the entry BatchTrackPara
    /// calls for this kind) on a real SQLite file: the template's parameters replace the chosen address's query,
    /// the other address stays, the row is marked changed.
    /// </summary>
    public class SeniorIosMultiSupremacyTrackUrlTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;

        public SeniorIosMultiSupremacyTrackUrlTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editordb-iosmulti-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            mKey = new DBKey { Key = "30042", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, false));
        }

        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        [Fact]
        public void TrackUrlSetsTheTemplatesParametersOnTheChosenAddressAndMarksTheRow()
        {
            // Every column the model reads as a number is given (a NULL one stops its reader).
            var helper = new DBHelper(mKey);
            using (var comm = helper.Conn.CreateCommand())
            {
                comm.CommandText = "INSERT INTO " + JW_SeniorIosMultiSupremacy.TableName + " (UUID, ID, PlanUUID, PlanID, GroupUUID, GroupID, ConflictsStatus, RepeatStatus, OnlineStatus, Tag, TagBak, Pause, PauseBak, Repeat, RepeatBak, TargetUrl, App1DownloadUrl, LocalStatus, LastUpdateTime) VALUES (@u, 0, 4, 0, 5, 0, 0, 0, 0, " + (short)ETagType.Default + ", 0, 0, 0, 0, 0, 'a.com/p?old=1', 'b.com/q', '', @t)";
                comm.Parameters.Add(new SQLiteParameter("@u", 921L));
                comm.Parameters.Add(new SQLiteParameter("@t", DateTime.Now));
                Assert.Equal(1, comm.ExecuteNonQuery());
            }
            var template = new MConditionTemplate { IsTransCode = false, TargetURL = "" };
            template.URLModel.URLOpt = EURLEditOpt.Parameter;
            template.URLModel.Coloums = new List<string> { nameof(MSeniorIosMultiSupremacy.TargetUrl) };
            template.Conditionitems = new List<MConditionItem>
            {
                new MConditionItem { ParameterName = "unit", ParameterType = new MConditionParameter { ColumnName = EDTypeColumn.推广单元列.ToString(), SpellType = ETrackSpellType.NoSpell } },
            };

            Assert.True(BSeniorIosMultiSupremacy.TrackURL(new TaskCommand(), mKey, new List<long> { 921L }, template).Result);

            var read = BSeniorIosMultiSupremacy.GetList(mKey, new List<long> { 921L })[0];
            Assert.StartsWith("http://a.com/p?unit=", read.TargetUrl);
            Assert.DoesNotContain("old=1", read.TargetUrl);
            Assert.Equal("b.com/q", read.App1DownloadUrl);
            Assert.Equal(ETagType.Update, read.Tag);
        }
    }
}
