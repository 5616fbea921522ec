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
    /// A plan, its group and keywords on a real SQLite file, through BPlan, BGroup and BKeyword
    /// as the B* tasks call them (a DBHelper's shared connection, UUIDs from GuidFactory, the rows
    /// through DalFactory.EditorDB, part 003).
    /// </summary>
    public class EntityJobsTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;

        public EntityJobsTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editordb-e-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            mKey = new DBKey { Key = "30002", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, false));
        }

        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        /// <summary>
        /// A new keyword as the import and download tasks make one.
        /// </summary>
        private MKeyword Keyword(long aPlan, long aGroup, string aWord)
        {
            var keyword = new MKeyword { Word = aWord };
            BKeyword.SetAddDefault(mKey, keyword);
            keyword.PlanUUID = aPlan;
            keyword.GroupUUID = aGroup;
            BKeyword.UpdateRepeat(keyword);
            BKeyword.UpdateBak(keyword);
            return keyword;
        }

        [Fact]
        public void APlanAGroupAndTwoKeywordsAreAdded_OneEditedAndTheOtherDeleted()
        {
            var helper = new DBHelper(mKey);
            var newPlan = new MPlan { Name = "Plan" };
            BPlan.SetAddDefault(mKey, newPlan);
            long plan = newPlan.UUID;
            Assert.Equal(1, BPlan.Insert(helper.Conn, new List<MPlan> { newPlan }));
            long group = GuidFactory.GetGuid(mKey);
            Assert.Equal(1, BGroup.Insert(helper.Conn, new List<MGroup> { new MGroup { UUID = group, PlanUUID = plan, Name = "Group", Tag = ETagType.Add } }));
            MKeyword first = Keyword(plan, group, "first word");
            MKeyword second = Keyword(plan, group, "second word");
            Assert.Equal(2, BKeyword.Insert(helper.Conn, new List<MKeyword> { first, second }));

            Assert.Equal(1, BKeyword.Update(helper.Conn, first.UUID, "edited word", "Word"));
            var where = new List<SqlWhere> { DalFactory.EditorDB.Keyword.GetWhereEqual(ESqlConnectionSign.And, "UUID", second.UUID) };
            Assert.Equal(1, BKeyword.Delete(helper.Conn, where));

            MKeyword read = BKeyword.GetByIndex(helper.Conn, first.UUID);
            Assert.Equal("edited word", read.Word);
            Assert.Equal("first word", read.WordBak);
            Assert.Equal(ETagType.Add, read.Tag);
            Assert.Equal(group, read.GroupUUID);
            Assert.Null(BKeyword.GetByIndex(helper.Conn, second.UUID));
            var inGroup = new List<SqlWhere> { DalFactory.EditorDB.Keyword.GetWhereEqual(ESqlConnectionSign.And, "GroupUUID", group) };
            Assert.Equal(1, BKeyword.GetCount(helper.Conn, inGroup));
            Assert.Equal("Plan", BPlan.GetByIndex(helper.Conn, plan).Name);
        }

        [Fact]
        public void AnUpdateByAnEmptyIdListChangesNoKeyword()
        {
            var helper = new DBHelper(mKey);
            long plan = GuidFactory.GetGuid(mKey);
            long group = GuidFactory.GetGuid(mKey);
            MKeyword first = Keyword(plan, group, "first word");
            MKeyword second = Keyword(plan, group, "second word");
            Assert.Equal(2, BKeyword.Insert(helper.Conn, new List<MKeyword> { first, second }));

            Assert.Equal(0, BKeyword.Update(helper.Conn, new List<long>(), "edited word", "Word"));

            Assert.Equal("first word", BKeyword.GetByIndex(helper.Conn, first.UUID).Word);
            Assert.Equal("second word", BKeyword.GetByIndex(helper.Conn, second.UUID).Word);
        }

        [Fact]
        public void AReplacedPlanKeepsOneRowWithTheNewValues()
        {
            var helper = new DBHelper(mKey);
            long plan = GuidFactory.GetGuid(mKey);
            Assert.Equal(1, BPlan.Insert(helper.Conn, new List<MPlan> { new MPlan { UUID = plan, Name = "Old", Tag = ETagType.Add } }));
            Assert.Equal(1, BPlan.Replace(helper.Conn, new List<MPlan> { new MPlan { UUID = plan, Name = "New", Tag = ETagType.Update } }));
            Assert.Equal(1, BPlan.GetCount(helper.Conn, null));
            MPlan read = BPlan.GetByIndex(helper.Conn, plan);
            Assert.Equal("New", read.Name);
            Assert.Equal(ETagType.Update, read.Tag);
        }

        [Fact]
        public void AnEmptyPlanIndexListUpdatesNoPlan()
        {
            var helper = new DBHelper(mKey);
            long plan = GuidFactory.GetGuid(mKey);
            Assert.Equal(1, BPlan.Insert(helper.Conn, new List<MPlan> { new MPlan { UUID = plan, Name = "Plan", Tag = ETagType.Add } }));
            Assert.Equal(0, BPlan.Update(helper.Conn, new List<long>(), "Other", "Name"));
            Assert.Equal("Plan", BPlan.GetByIndex(helper.Conn, plan).Name);
        }

        [Fact]
        public void ACommonNegativeWordToDeleteLeavesEveryPlanListed()
        {
            var helper = new DBHelper(mKey);
            long first = GuidFactory.GetGuid(mKey);
            long second = GuidFactory.GetGuid(mKey);
            Assert.Equal(2, BPlan.Insert(helper.Conn, new List<MPlan>
            {
                new MPlan { UUID = first, Name = "First", Negative = "a;b;c", Tag = ETagType.Default },
                new MPlan { UUID = second, Name = "Second", Negative = "b;d", Tag = ETagType.Default }
            }));
            var request = new NegativeWordModel();
            request.CommonNegativeDelete.AddRange(new[] { first, second });
            request.CommonNegativeDeleteWords.Add("b");

            new BPlan().SetCommonNegative(new TaskCommand(), new List<long> { first, second }, request, mKey);

            MPlan readFirst = BPlan.GetByIndex(helper.Conn, first);
            Assert.Equal("a;c", readFirst.Negative);
            Assert.Equal(ETagType.Update, readFirst.Tag);
            Assert.Equal("d", BPlan.GetByIndex(helper.Conn, second).Negative);
            Assert.Equal(new[] { "b" }, request.CommonNegativeDeleteWords);
        }

        [Fact]
        public void AnOverLongKeyword_ReturnsTheWordValidationsOwnError_AndRepeatsIgnoreCaseAndSpaces()
        {
            MKeyword longest = Keyword(1, 2, new string('词', 40));
            Assert.Empty(BKeyword.ToValid(mKey, longest, null, true));

            MKeyword tooLong = Keyword(1, 2, new string('词', 40) + "a");
            ValidResult error = Assert.Single(BKeyword.ToValid(mKey, tooLong, null, true));
            Assert.True(error.IsError);
            Assert.Equal(nameof(MKeyword.Word), error.ColumnName);
            Assert.Equal(ErrorCode.SEMKeyEditWordLength, error.ErrorCode);
            Assert.Equal(tooLong.UUID, error.UUID);

            MKeyword sameWord = Keyword(1, 2, "  First WORD ");
            Assert.Equal(Keyword(1, 2, "first word").Repeat, sameWord.Repeat);
            Assert.NotEqual(Keyword(1, 2, "first words").Repeat, sameWord.Repeat);

            MKeyword empty = Keyword(1, 2, " ");
            Assert.Equal(ErrorCode.SEMKeyEditWordNotEmpty, Assert.Single(BKeyword.ToValid(mKey, empty, new[] { "Word" }, true)).ErrorCode);
        }
    }
}
