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
        public void AGroupCopiedFromAnotherAccount_BringsItsKeywords_CheckedByTheirValidation()
        {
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
                long target = AddPlan(mKey, "Target");

                Assert.True(BGroup.Paste(new TaskCommand(), mKey, new List<long> { target }, Clipboard(CopyCutPasteType.Cut, other, group)));

                MGroup pasted = Assert.Single(GroupsOf(mKey, target));
                var inGroup = new List<SqlWhere> { DalFactory.EditorDB.Keyword.GetWhereEqual(ESqlConnectionSign.And, "GroupUUID", pasted.UUID) };
                List<MKeyword> copied = BKeyword.GetList(new DBHelper(mKey).Conn, inGroup, null, null);
                Assert.Equal(2, copied.Count);
                Assert.All(copied, k => Assert.Equal(target, k.PlanUUID));
                MKeyword good = copied.Find(k => k.Word == "good word");
                MKeyword tooLong = copied.Find(k => k.Word != "good word");
                Assert.Equal(string.Empty, good.LocalStatus);
                LocalStatusModel error = Assert.Single(JsonHelper.Deserialize<List<LocalStatusModel>>(tooLong.LocalStatus));
                Assert.Equal(ErrorCode.SEMKeyEditWordLength, error.ErrorCode);
                Assert.Contains(pasted.UUID, TreeEditStatusFactory.GetEditedParents(mKey, EDataType.Keyword));
                // from another account a cut copies: the source group stays as it was
                Assert.Equal(ETagType.Default, BGroup.GetByIndex(new DBHelper(other).Conn, group).Tag);
            }
            finally
            {
                DalFactory.DBManager.DBConn.CloseConn(other);
            }
        }
    }
}
