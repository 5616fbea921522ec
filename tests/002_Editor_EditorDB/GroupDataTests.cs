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
    /// Groups of an account's EditorDB on a real SQLite file, written and read through BGroup the
    /// way the B* tasks do: a DBHelper opens the account's shared connection and transaction, the
    /// UUID comes from GuidFactory, and the rows go through DalFactory.EditorDB.Group (part 003).
    /// A task cancelled before it commits leaves no open transaction for a later task to join.
    /// </summary>
    public class GroupDataTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;

        public GroupDataTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editordb-b-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            mKey = new DBKey { Key = "30001", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, false));
        }

        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        private static List<MGroup> Group(long aUuid, long aPlanUuid, string aName)
        {
            return new List<MGroup> { new MGroup { UUID = aUuid, PlanUUID = aPlanUuid, Name = aName, Tag = ETagType.Add } };
        }

        [Fact]
        public void AGroupAddedInATask_IsKeptOnlyWhenTheTaskCommits()
        {
            var helper = new DBHelper(mKey);
            long rolledBack = GuidFactory.GetGuid(mKey);
            helper.BeginTransaction();
            Assert.Equal(1, BGroup.Insert(helper.Conn, Group(rolledBack, 7, "Group A")));
            helper.Rollback();
            helper.ReleaseWriter();

            long kept = GuidFactory.GetGuid(mKey);
            Assert.True(kept > rolledBack);
            helper.BeginTransaction();
            Assert.Equal(1, BGroup.Insert(helper.Conn, Group(kept, 7, "Group B")));
            helper.Commit();
            helper.ReleaseWriter();

            Assert.Null(BGroup.GetByIndex(helper.Conn, rolledBack));
            MGroup read = BGroup.GetByIndex(helper.Conn, kept);
            Assert.Equal("Group B", read.Name);
            Assert.Equal(7, read.PlanUUID);
        }

        [Fact]
        public void AGroupAddedInATaskAfterACancelledOne_IsKeptWhenItsTaskCommits()
        {
            BSeniorGoodsCardSlogan.CheckPara(mKey, new TaskCommand { IsCancel = true }, 1);

            var helper = new DBHelper(mKey);
            long kept = GuidFactory.GetGuid(mKey);
            helper.BeginTransaction();
            Assert.Equal(1, BGroup.Insert(helper.Conn, Group(kept, 7, "Group B")));
            helper.Commit();
            helper.ReleaseWriter();
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();

            MGroup read = BGroup.GetByIndex(new DBHelper(mKey).Conn, kept);
            Assert.NotNull(read);
            Assert.Equal("Group B", read.Name);
        }

        [Fact]
        public void AGroupIsRenamedAndDeleted_AndAMissingOneReadsAsNull()
        {
            var helper = new DBHelper(mKey);
            long uuid = GuidFactory.GetGuid(mKey);
            Assert.Equal(1, BGroup.Insert(helper.Conn, Group(uuid, 9, "Old name")));

            Assert.Equal(1, BGroup.Update(helper.Conn, uuid, "New name", "Name"));
            Assert.Equal("New name", BGroup.GetByIndex(helper.Conn, uuid).Name);

            var where = new List<SqlWhere> { DalFactory.EditorDB.Group.GetWhereEqual(ESqlConnectionSign.And, "UUID", uuid) };
            Assert.Equal(1, BGroup.Delete(helper.Conn, where));
            Assert.Null(BGroup.GetByIndex(helper.Conn, uuid));
            Assert.Equal(0, BGroup.GetCount(helper.Conn, null));
        }
    }
}
