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
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Xunit;

namespace Tests.EditorDB
{
    /// <summary>
    /// The iOS jobs on a real SQLite file: the tracking edit through BIos.TrackURL (BatchTrackPara's call), which runs
    /// the first commit's AdvUpdatePhoneState worker (BIos.AdvUpdatePhoneState), and BIos.AddRestoreDelete's delete.
    /// </summary>
    public class IosTrackUrlTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;

        public IosTrackUrlTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editordb-io-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            mKey = new DBKey { Key = "30024", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, false));
        }

        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        [Fact]
        public void TheTemplateReplacesTheDownloadAddressQuery_AndTagsTheRowUpdate()
        {
            var conn = new DBHelper(mKey).Conn;
            var plan = new MPlan { Name = "Spring" };
            BPlan.SetAddDefault(mKey, plan);
            Assert.Equal(1, BPlan.Insert(conn, new List<MPlan> { plan }));
            long group = GuidFactory.GetGuid(mKey);
            Assert.Equal(1, BGroup.Insert(conn, new List<MGroup> { new MGroup { UUID = group, PlanUUID = plan.UUID, Name = "Roses", Price = 1 } }));
            long app = GuidFactory.GetGuid(mKey);
            using (var insert = new SQLiteCommand("INSERT INTO Ios(UUID,ID,PlanUUID,PlanID,GroupUUID,GroupID,AppnameH1,PicImg,IosdownloadUrl,LocalStatus,Tag,AppLibRelations) VALUES(@u,0,@p,0,@g,0,'Roses app','p.png','http://a.com/d?old=1','',0,'')", (SQLiteConnection)conn))
            {
                insert.Parameters.AddWithValue("u", app);
                insert.Parameters.AddWithValue("p", plan.UUID);
                insert.Parameters.AddWithValue("g", group);
                Assert.Equal(1, insert.ExecuteNonQuery());
            }
            var template = new MConditionTemplate { IsTransCode = false, TargetURL = "" };
            template.URLModel.URLOpt = EURLEditOpt.Parameter;
            template.URLModel.Coloums = new List<string> { nameof(MIos.IosdownloadUrl) };
            template.Conditionitems = new List<MConditionItem>
            {
                new MConditionItem { ParameterName = "plan", ParameterType = new MConditionParameter { ColumnName = EDTypeColumn.计划名称列.ToString(), SpellType = ETrackSpellType.NoSpell } },
                new MConditionItem { ParameterName = "unit", ParameterType = new MConditionParameter { ColumnName = EDTypeColumn.推广单元列.ToString(), SpellType = ETrackSpellType.NoSpell } },
            };

            AdvEditResult result = BIos.TrackURL(new TaskCommand(), mKey, new List<long> { app }, template);

            Assert.True(result.Result);
            Assert.Equal(1, result.SuccessCount);
            // BIos.GetByIndex filters on a hidden-string column name: the row is read through GetList
            var where = new List<SqlWhere> { DalFactory.EditorDB.Ios.GetWhereEqual(ESqlConnectionSign.And, nameof(MIos.UUID), app) };
            MIos read = BIos.GetList(conn, where, null, null, new SqlColumn(nameof(MIos.IosdownloadUrl)), new SqlColumn(nameof(MIos.Tag)), new SqlColumn(nameof(MIos.LocalStatus)))[0];
            Assert.StartsWith("http://a.com/d?plan=", read.IosdownloadUrl);
            Assert.Contains("Spring", read.IosdownloadUrl);
            Assert.Contains("Roses", read.IosdownloadUrl);
            Assert.DoesNotContain("old=1", read.IosdownloadUrl);
            Assert.Equal("", read.LocalStatus);
            Assert.Equal(ETagType.Update, read.Tag);
            Assert.Contains(group, TreeEditStatusFactory.GetEditedParents(mKey, EDataType.Ios));
        }
    
        [Fact]
        public void DeleteRemovesAnIosRowNeverUploaded_AndTagsAnUploadedOneDelete()
        {
            var conn = new DBHelper(mKey).Conn;
            long group = GuidFactory.GetGuid(mKey);
            long added = GuidFactory.GetGuid(mKey);
            long uploaded = GuidFactory.GetGuid(mKey);
            foreach (var row in new[] { (added, ETagType.Add), (uploaded, ETagType.Default) })
            {
                using (var insert = new SQLiteCommand("INSERT INTO Ios(UUID,ID,PlanUUID,PlanID,GroupUUID,GroupID,AppnameH1,LocalStatus,Tag) VALUES(@u,0,0,0,@g,0,'app','',@t)", (SQLiteConnection)conn))
                {
                    insert.Parameters.AddWithValue("u", row.Item1);
                    insert.Parameters.AddWithValue("g", group);
                    insert.Parameters.AddWithValue("t", (short)row.Item2);
                    Assert.Equal(1, insert.ExecuteNonQuery());
                }
            }

            Assert.True(BIos.Delete(new TaskCommand(), mKey, new List<long> { added, uploaded }));

            var where = new List<SqlWhere> { DalFactory.EditorDB.Ios.GetWhereContain(ESqlConnectionSign.And, nameof(MIos.UUID), new List<long> { added, uploaded }) };
            List<MIos> left = BIos.GetList(conn, where, null, null, new SqlColumn(nameof(MIos.UUID)), new SqlColumn(nameof(MIos.Tag)));
            Assert.Single(left);
            Assert.Equal(uploaded, left[0].UUID);
            Assert.Equal(ETagType.Delete, left[0].Tag);
        }

        [Fact]
        public void AddPutsTheAppUnderEachParentGroup_TaggedAdd()
        {
            var conn = new DBHelper(mKey).Conn;
            var plan = new MPlan { Name = "Spring" };
            BPlan.SetAddDefault(mKey, plan);
            Assert.Equal(1, BPlan.Insert(conn, new List<MPlan> { plan }));
            long group = GuidFactory.GetGuid(mKey);
            Assert.Equal(1, BGroup.Insert(conn, new List<MGroup> { new MGroup { UUID = group, PlanUUID = plan.UUID, Name = "Roses", Price = 1 } }));

            Assert.True(BIos.Add(new TaskCommand(), mKey, new List<long> { group }, new MIos { AppnameH1 = "Roses app", IosdownloadUrl = "http://a.com/d" }));

            var where = new List<SqlWhere> { DalFactory.EditorDB.Ios.GetWhereEqual(ESqlConnectionSign.And, nameof(MIos.GroupUUID), group) };
            List<MIos> added = BIos.GetList(conn, where, null, null, new SqlColumn(nameof(MIos.PlanUUID)), new SqlColumn(nameof(MIos.AppnameH1)), new SqlColumn(nameof(MIos.Tag)));
            Assert.Single(added);
            Assert.Equal(plan.UUID, added[0].PlanUUID);
            Assert.Equal("Roses app", added[0].AppnameH1);
            Assert.Equal(ETagType.Add, added[0].Tag);
        }
    }
}
