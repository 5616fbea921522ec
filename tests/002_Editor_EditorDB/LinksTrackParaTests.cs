using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.DalSQLite.Manager;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.EditorDB.TableColumn;
using Xunit;

namespace Tests.EditorDB
{
    /// <summary>
    /// The links' 批量增加追踪参数 (BLinks.AddTrackPara, TrackParaTasks' call) on a real SQLite file: the selected
    /// link's address takes the account's tracking parameter and is tagged edited; the other link stays as it was.
    /// Its 设置Url追踪 (BLinks.TrackURL): the chosen address takes the template's parameter with the link's own group name.
    /// Its pre-upload check (BLinks.CheckPara, which 001's UploadCommand runs): a link whose address marker is replaced
    /// marks its own group as edited in the tree.
    /// </summary>
    public class LinksTrackParaTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;

        public LinksTrackParaTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editordb-ltp-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            mKey = new DBKey { Key = "30081", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, false));
        }

        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        [Fact]
        public void TheSelectedLinksAddress_TakesTheTrackingParameter()
        {
            var helper = new DBHelper(mKey);
            using (var comm = helper.Conn.CreateCommand())
            {
                comm.CommandText = "INSERT INTO JW_Account (Domain, MobileDomain) VALUES ('example.com', 'example.com');"
                    + "INSERT INTO " + JW_Links.TableName + " (UUID, ID, PlanUUID, PlanID, GroupUUID, GroupID, ConflictsStatus, RepeatStatus, OnlineStatus, Tag, TagBak, Pause, PauseBak, Repeat, RepeatBak, Url1, LocalStatus, LastUpdateTime) VALUES (911, 911, 3, 3, 7, 7, 0, 0, 0, 0, 0, 0, 0, 0, 0, 'http://a.example.com/p', '', '2026-01-01 00:00:00');"
                    + "INSERT INTO " + JW_Links.TableName + " (UUID, ID, PlanUUID, PlanID, GroupUUID, GroupID, ConflictsStatus, RepeatStatus, OnlineStatus, Tag, TagBak, Pause, PauseBak, Repeat, RepeatBak, Url1, LocalStatus, LastUpdateTime) VALUES (912, 912, 3, 3, 7, 7, 0, 0, 0, 0, 0, 0, 0, 0, 0, 'http://a.example.com/q', '', '2026-01-01 00:00:00');";
                comm.ExecuteNonQuery();
            }

            Assert.True(BLinks.AddTrackPara(new TaskCommand { Key = mKey }, mKey, new List<long> { 911 }));

            using (var comm = helper.Conn.CreateCommand())
            {
                comm.CommandText = "SELECT UUID, Tag, Url1 FROM " + JW_Links.TableName + " ORDER BY UUID";
                using (var reader = comm.ExecuteReader())
                {
                    Assert.True(reader.Read());
                    Assert.StartsWith("http://a.example.com/p?", (string)reader[2]);
                    Assert.Contains("30081", (string)reader[2]);
                    Assert.Equal((long)ETagType.Update, Convert.ToInt64(reader[1]));
                    Assert.True(reader.Read());
                    Assert.Equal((long)ETagType.Default, Convert.ToInt64(reader[1]));
                    Assert.Equal("http://a.example.com/q", reader[2]);
                }
            }
        }
        [Fact]
        public void ATrackingTemplateGivesTheLinksAddressItsGroupsName()
        {
            var plan = new MPlan { Name = "Spring" };
            BPlan.SetAddDefault(mKey, plan);
            var conn = (SQLiteConnection)new DBHelper(mKey).Conn;
            Assert.Equal(1, BPlan.Insert(conn, new List<MPlan> { plan }));
            long group = GuidFactory.GetGuid(mKey);
            Assert.Equal(1, BGroup.Insert(conn, new List<MGroup> { new MGroup { UUID = group, PlanUUID = plan.UUID, Name = "g1", Tag = ETagType.Default } }));
            using (var comm = conn.CreateCommand())
            {
                comm.CommandText = "INSERT INTO " + JW_Links.TableName + " (UUID, ID, PlanUUID, PlanID, GroupUUID, GroupID, ConflictsStatus, RepeatStatus, OnlineStatus, Tag, TagBak, Pause, PauseBak, Repeat, RepeatBak, Url1, LocalStatus, LastUpdateTime)"
                    + " VALUES (921, 921, @p, 3, @g, 7, 0, 0, 0, 0, 0, 0, 0, 0, 0, 'http://a.com/', '', '2026-01-01 00:00:00');";
                comm.Parameters.AddWithValue("p", plan.UUID);
                comm.Parameters.AddWithValue("g", group);
                Assert.Equal(1, comm.ExecuteNonQuery());
            }
            var template = new MConditionTemplate { IsTransCode = false, TargetURL = "" };
            template.URLModel.URLOpt = EURLEditOpt.Parameter;
            template.URLModel.Coloums = new List<string> { CLinks.Url1 };
            template.Conditionitems = new List<MConditionItem>
            {
                new MConditionItem { ParameterName = "unit", ParameterType = new MConditionParameter { ColumnName = EDTypeColumn.推广单元列.ToString(), SpellType = ETrackSpellType.NoSpell } },
            };

            Assert.True(BLinks.TrackURL(new TaskCommand(), mKey, new List<long> { 921 }, template).Result);

            using (var select = new SQLiteCommand("SELECT Url1, Tag FROM " + JW_Links.TableName + " WHERE UUID = 921", conn))
            using (var reader = select.ExecuteReader())
            {
                Assert.True(reader.Read());
                Assert.Equal("http://a.com/?unit=g1", reader[0]);
                Assert.Equal((long)ETagType.Update, Convert.ToInt64(reader[1]));
            }
        }

        [Fact]
        public void CheckParaMarksTheEditedLinksOwnGroup()
        {
            var helper = new DBHelper(mKey);
            using (var comm = helper.Conn.CreateCommand())
            {
                comm.CommandText = "INSERT INTO " + JW_Links.TableName + " (UUID, ID, PlanUUID, PlanID, GroupUUID, GroupID, ConflictsStatus, RepeatStatus, OnlineStatus, Tag, TagBak, Pause, PauseBak, Repeat, RepeatBak, Url1, LocalStatus, LastUpdateTime) VALUES (@u, @u, 3, 3, 7, 7, 0, 0, 0, 0, 0, 0, 0, 0, 0, 'http://a.com/p?k=1&{#xl=999', '', '2026-01-01 00:00:00')";
                comm.Parameters.Add(new SQLiteParameter("@u", 921L));
                Assert.Equal(1, comm.ExecuteNonQuery());
            }

            BLinks.CheckPara(mKey, new TaskCommand(), 1);

            using (var comm = new DBHelper(mKey).Conn.CreateCommand())
            {
                comm.CommandText = "SELECT Url1 FROM " + JW_Links.TableName + " WHERE UUID = @u";
                comm.Parameters.Add(new SQLiteParameter("@u", 921L));
                Assert.Equal("http://a.com/p?k=1&xl=30081", comm.ExecuteScalar());
            }
            Assert.Contains(7L, TreeEditStatusFactory.GetEditedParents(mKey, EDataType.Links));
        }
    }
}
