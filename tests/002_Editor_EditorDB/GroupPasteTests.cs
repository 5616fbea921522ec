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
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Xunit;

namespace Tests.EditorDB
{
    /// <summary>
    /// A copied or cut group pasted under another plan through BGroup.Paste, on real SQLite files,
    /// with the grid index and tree status factories recording the change.
    /// </summary>
    public class GroupPasteTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;

        public GroupPasteTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editordb-p-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            mKey = NewKey("30003");
        }

        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        private static DBKey NewKey(string aKey)
        {
            var key = new DBKey { Key = aKey, DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(key, false));
            return key;
        }

        private static long AddPlan(DBKey aKey, string aName)
        {
            var plan = new MPlan { Name = aName };
            BPlan.SetAddDefault(aKey, plan);
            Assert.Equal(1, BPlan.Insert(new DBHelper(aKey).Conn, new List<MPlan> { plan }));
            return plan.UUID;
        }

        private static long AddGroup(DBKey aKey, long aPlan, string aName, ETagType aTag)
        {
            long group = GuidFactory.GetGuid(aKey);
            Assert.Equal(1, BGroup.Insert(new DBHelper(aKey).Conn, new List<MGroup> { new MGroup { UUID = group, PlanUUID = aPlan, Name = aName, Price = 1.5, Tag = aTag } }));
            return group;
        }

        private static List<MGroup> GroupsOf(DBKey aKey, long aPlan)
        {
            var where = new List<SqlWhere> { DalFactory.EditorDB.Group.GetWhereEqual(ESqlConnectionSign.And, "PlanUUID", aPlan) };
            return BGroup.GetList(new DBHelper(aKey).Conn, where, null, null);
        }

        private static CopyCutPasteModel Clipboard(CopyCutPasteType aType, DBKey aKey, long aGroup)
        {
            return new CopyCutPasteModel { EditType = aType, DataType = EDataType.Group, Key = aKey, Indexs = new List<long> { aGroup } };
        }

        [Fact]
        public void ACopiedGroupPastedUnderAnotherPlan_IsANewGroupThere_AndTheIndexAndStatusFactoriesRecordIt()
        {
            long source = AddPlan(mKey, "Source");
            long target = AddPlan(mKey, "Target");
            long group = AddGroup(mKey, source, "Group", ETagType.Default);

            Assert.True(BGroup.Paste(new TaskCommand(), mKey, new List<long> { target }, Clipboard(CopyCutPasteType.Copy, mKey, group)));

            MGroup pasted = Assert.Single(GroupsOf(mKey, target));
            Assert.NotEqual(group, pasted.UUID);
            Assert.Equal("Group", pasted.Name);
            Assert.Equal(1.5, pasted.Price);
            Assert.Equal(ETagType.Add, pasted.Tag);
            Assert.Equal("Group", pasted.NameBak);
            Assert.Equal(group, Assert.Single(GroupsOf(mKey, source)).UUID);
            Assert.Equal(ETagType.Default, BGroup.GetByIndex(new DBHelper(mKey).Conn, group).Tag);
            Assert.Contains(pasted.UUID, GridIndexFactory.GetUUIDs(mKey, EDataType.Group, target));
            Assert.Contains(target, TreeEditStatusFactory.GetEditedParents(mKey, EDataType.Group));
        }

        [Fact]
        public void ACutGroupLeavesItsPlan_RemovedWhenNeverUploaded_KeptAsDeletedOtherwise()
        {
            long source = AddPlan(mKey, "Source");
            long target = AddPlan(mKey, "Target");
            long added = AddGroup(mKey, source, "Added", ETagType.Add);
            long uploaded = AddGroup(mKey, source, "Uploaded", ETagType.Default);

            Assert.True(BGroup.Paste(new TaskCommand(), mKey, new List<long> { target }, Clipboard(CopyCutPasteType.Cut, mKey, added)));
            Assert.True(BGroup.Paste(new TaskCommand(), mKey, new List<long> { target }, Clipboard(CopyCutPasteType.Cut, mKey, uploaded)));

            Assert.Equal(2, GroupsOf(mKey, target).Count);
            Assert.Null(BGroup.GetByIndex(new DBHelper(mKey).Conn, added));
            Assert.Equal(ETagType.Delete, BGroup.GetByIndex(new DBHelper(mKey).Conn, uploaded).Tag);
            Assert.Contains(source, TreeEditStatusFactory.GetEditedParents(mKey, EDataType.Group));
        }

        [Fact]
        public void AGroupCopiedFromAnotherAccount_BringsItsKeywordsAndIdeas_CheckedByTheirValidation()
        {
            // The cross-account group paste (BGroup.ParentPaste_Copy_DiffKey) hands each new group to
            // BGroup.TransResourceNewLogic_ParentIntoPlan's TransResourceNewLogic_ParentIntoPlan, whose guides, lists and links steps select
            // through hidden SQL text; its keyword and idea steps run here as it calls them.
            DBKey other = NewKey("30004");
            try
            {
                long source = AddPlan(other, "Source");
                long group = AddGroup(other, source, "Group", ETagType.Default);
                var words = new List<MKeyword>();
                foreach (string word in new[] { "good word", new string('词', 41) })
                {
                    var keyword = new MKeyword { Word = word, PlanUUID = source, GroupUUID = group };
                    BKeyword.SetAddDefault(other, keyword);
                    words.Add(keyword);
                }
                Assert.Equal(2, BKeyword.Insert(new DBHelper(other).Conn, words));
                using (var insert = new DBHelper(other).Conn.CreateCommand())
                {
                    insert.CommandText = "INSERT INTO JW_Idea(UUID,ID,PlanUUID,PlanID,GroupUUID,GroupID,ConflictsStatus,RepeatStatus,OnlineStatus,MobileOnlineStatus,LocalStatus,Tag,TagBak,Title,TitleBak,Desc1,Desc1Bak,Desc2,Desc2Bak,MobileVisitUrl,MobileVisitUrlBak,VisitUrl,VisitUrlBak,MobileShowUrl,MobileShowUrlBak,ShowUrl,ShowUrlBak,Pause,PauseBak,Repeat,RepeatBak,LastUpdateTime,IsMedical,IsMedicalBak)"
                        + " VALUES(" + GuidFactory.GetGuid(other) + ",7," + source + ",0," + group + ",0,0,0,0,0,'',0,0,'Idea','Idea','Text','Text','','','','','http://a.com/p','http://a.com/p','','','','',0,0,0,0,datetime('now'),'','')";
                    Assert.Equal(1, insert.ExecuteNonQuery());
                }
                long target = AddPlan(mKey, "Target");
                long pasted = AddGroup(mKey, target, "Group", ETagType.Add);
                var grid = new GridIndexFactory(mKey);
                var status = new TreeEditStatusFactory(mKey);

                Assert.True(BKeyword.ParentPaste_Copy_DiffKey(new TaskCommand(), mKey, other, grid, status, group, target, 0, pasted, 0));
                Assert.True(BIdea.ParentPaste_Copy_DiffKey(new TaskCommand(), mKey, other, grid, status, group, target, 0, pasted, 0));
                grid.Commit();
                status.Commit();

                var inGroup = new List<SqlWhere> { DalFactory.EditorDB.Keyword.GetWhereEqual(ESqlConnectionSign.And, "GroupUUID", pasted) };
                List<MKeyword> copied = BKeyword.GetList(new DBHelper(mKey).Conn, inGroup, null, null);
                Assert.Equal(2, copied.Count);
                Assert.All(copied, k => Assert.Equal(target, k.PlanUUID));
                MKeyword good = copied.Find(k => k.Word == "good word");
                MKeyword tooLong = copied.Find(k => k.Word != "good word");
                Assert.Equal(string.Empty, good.LocalStatus);
                LocalStatusModel error = Assert.Single(JsonHelper.Deserialize<List<LocalStatusModel>>(tooLong.LocalStatus));
                Assert.Equal(ErrorCode.SEMKeyEditWordLength, error.ErrorCode);
                Assert.Contains(pasted, TreeEditStatusFactory.GetEditedParents(mKey, EDataType.Keyword));
                // the idea: a new row of the target group, with the target account's tracking parameter
                using (var select = new DBHelper(mKey).Conn.CreateCommand())
                {
                    select.CommandText = "SELECT VisitUrl, Tag, UUID, PlanUUID, LocalStatus FROM JW_Idea WHERE GroupUUID=" + pasted;
                    using (var reader = select.ExecuteReader())
                    {
                        Assert.True(reader.Read());
                        Assert.Equal("http://a.com/p?xl=30003", reader.GetString(0));
                        Assert.Equal((long)ETagType.Add, reader.GetInt64(1));
                        Assert.Contains(reader.GetInt64(2), GridIndexFactory.GetUUIDs(mKey, EDataType.Idea, pasted));
                        Assert.Equal(target, reader.GetInt64(3));
                        Assert.Equal(string.Empty, reader.GetString(4));
                        Assert.False(reader.Read());
                    }
                }
                Assert.Contains(pasted, TreeEditStatusFactory.GetEditedParents(mKey, EDataType.Idea));
                // the source rows stay as they were
                Assert.Equal(2, BKeyword.GetList(new DBHelper(other).Conn, new List<SqlWhere> { DalFactory.EditorDB.Keyword.GetWhereEqual(ESqlConnectionSign.And, "GroupUUID", group) }, null, null).Count);
            }
            finally
            {
                DalFactory.DBManager.DBConn.CloseConn(other);
            }
        }
    }
}
