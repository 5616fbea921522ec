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
    /// The Android tracking edit through BAndroid.TrackURL (BatchTrackPara's call), which runs the first commit's
    /// BatchComplexFun (BAndroid.BatchEdit), on a real SQLite file.
    /// </summary>
    public class AndroidTrackUrlTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;

        public AndroidTrackUrlTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editordb-an-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            mKey = new DBKey { Key = "30023", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, false));
        }

        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        [Fact]
        public void TheTemplateReplacesTheDownloadAddressQuery_LeavesAnEmptyAddressAlone_AndTagsTheRowUpdate()
        {
            var conn = new DBHelper(mKey).Conn;
            var plan = new MPlan { Name = "Spring" };
            BPlan.SetAddDefault(mKey, plan);
            Assert.Equal(1, BPlan.Insert(conn, new List<MPlan> { plan }));
            long group = GuidFactory.GetGuid(mKey);
            Assert.Equal(1, BGroup.Insert(conn, new List<MGroup> { new MGroup { UUID = group, PlanUUID = plan.UUID, Name = "Roses", Price = 1 } }));
            long app = GuidFactory.GetGuid(mKey);
            using (var insert = new SQLiteCommand("INSERT INTO JW_Android(UUID,ID,PlanUUID,PlanID,GroupUUID,GroupID,AppnameH1,AndroiddownloadUrl,AndroiddetailUrl,LocalStatus,Tag,AppLibRelations) VALUES(@u,0,@p,0,@g,0,'Roses app','http://a.com/d?old=1','','',0,'')", (SQLiteConnection)conn))
            {
                insert.Parameters.AddWithValue("u", app);
                insert.Parameters.AddWithValue("p", plan.UUID);
                insert.Parameters.AddWithValue("g", group);
                Assert.Equal(1, insert.ExecuteNonQuery());
            }
            var template = new MConditionTemplate { IsTransCode = false, TargetURL = "" };
            template.URLModel.URLOpt = EURLEditOpt.Parameter;
            template.URLModel.Coloums = new List<string> { nameof(MAndroid.AndroiddownloadUrl), nameof(MAndroid.AndroiddetailUrl) };
            template.Conditionitems = new List<MConditionItem>
            {
                new MConditionItem { ParameterName = "plan", ParameterType = new MConditionParameter { ColumnName = EDTypeColumn.计划名称列.ToString(), SpellType = ETrackSpellType.NoSpell } },
                new MConditionItem { ParameterName = "unit", ParameterType = new MConditionParameter { ColumnName = EDTypeColumn.推广单元列.ToString(), SpellType = ETrackSpellType.NoSpell } },
            };

            AdvEditResult result = BAndroid.TrackURL(new TaskCommand(), mKey, new List<long> { app }, template);

            Assert.True(result.Result);
            Assert.Equal(1, result.SuccessCount);
            MAndroid read = BAndroid.GetByIndex(conn, app, new SqlColumn(nameof(MAndroid.AndroiddownloadUrl)), new SqlColumn(nameof(MAndroid.AndroiddetailUrl)), new SqlColumn(nameof(MAndroid.Tag)));
            Assert.StartsWith("http://a.com/d?plan=", read.AndroiddownloadUrl);
            Assert.Contains("Spring", read.AndroiddownloadUrl);
            Assert.Contains("Roses", read.AndroiddownloadUrl);
            Assert.DoesNotContain("old=1", read.AndroiddownloadUrl);
            Assert.Equal("", read.AndroiddetailUrl);
            Assert.Equal(ETagType.Update, read.Tag);
            Assert.Contains(group, TreeEditStatusFactory.GetEditedParents(mKey, EDataType.Android));
        }
    }
}
