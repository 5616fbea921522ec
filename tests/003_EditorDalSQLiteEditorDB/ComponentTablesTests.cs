using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.EditorDB;
using Editor.DalSQLite.Manager;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Xunit;

namespace Tests.EditorDalSQLite
{
    /// <summary>
    /// An advanced component (image link) and sublinks on a real SQLite file, through the table
    /// classes that DalFactory.EditorDB hands out (SeniorImgLink; Sublink = DSublink).
    /// </summary>
    [Collection(EditorDBFolderCollection.Name)]
    public class ComponentTablesTests : IDisposable
    {
        private readonly string mDir;
        private readonly DbConnection mConn;
        private readonly ISeniorImgLink mImgLink = DalFactory.EditorDB.SeniorImgLink;
        private readonly ISublink mSublinks = new DSublink();

        public ComponentTablesTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editordb-c-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            var key = new DBKey { Key = "10003", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(key, false));
            mConn = MiredorSqliteManager.GetSQLiteConnection(string.Empty, DBFileManager.GetDatabasePath(key));
        }

        public void Dispose()
        {
            mConn.Dispose();
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        private List<string> Read(DbCommand aSelect, string aColumn)
        {
            var values = new List<string>();
            using (aSelect)
            using (DbDataReader reader = mImgLink.ExecuteReader(aSelect))
            {
                while (reader.Read())
                {
                    values.Add(Convert.ToString(reader[aColumn]));
                }
            }
            return values;
        }

        [Fact]
        public void AnImageLinkAndASublinkRow_AreStoredFilteredUpdatedAndDeletedUnderTheirGroup()
        {
            foreach (var link in new[]
            {
                new JW_SeniorImgLink { UUID = 1, PlanUUID = 7, GroupUUID = 70, Title = "Link A", Tag = ETagType.Add },
                new JW_SeniorImgLink { UUID = 2, PlanUUID = 7, GroupUUID = 71, Title = "Link B", Tag = ETagType.Add },
            })
            {
                using (DbCommand comm = mImgLink.GetInsertCommand(mConn))
                {
                    mImgLink.SetParameter(comm, link);
                    Assert.Equal(1, mImgLink.ExecuteNonQuery(comm));
                }
            }
            var sublink = new JW_Sublink { UUID = 5, PlanUUID = 7, GroupUUID = 70, Desc = "Home", DescUrl = "http://a.example/", Tag = ETagType.Add };
            using (DbCommand comm = mSublinks.GetInsertCommand(mConn))
            {
                mSublinks.SetParameter(comm, sublink);
                Assert.Equal(1, mSublinks.ExecuteNonQuery(comm));
            }

            var group70 = new List<SqlWhere> { mImgLink.GetWhereEqual(ESqlConnectionSign.And, "GroupUUID", 70L) };
            Assert.Equal(new List<string> { "Link A" }, Read(mImgLink.GetSelectCommand(mConn, group70, null, null), "Title"));
            var sublinksOf70 = new List<SqlWhere> { mSublinks.GetWhereEqual(ESqlConnectionSign.And, "GroupUUID", 70L) };
            Assert.Equal(new List<string> { "Home" }, Read(mSublinks.GetSelectCommand(mConn, sublinksOf70, null, null), "Desc"));

            // update the sublink's text, and only that column
            using (DbCommand comm = mSublinks.GetUpdateCommand(mConn, 5, "Desc"))
            {
                mSublinks.SetParameter(comm, new JW_Sublink { UUID = 5, Desc = "Start", DescUrl = "http://b.example/" }, "Desc");
                Assert.Equal(1, mSublinks.ExecuteNonQuery(comm));
            }
            Assert.Equal(new List<string> { "Start" }, Read(mSublinks.GetSelectCommand(mConn, sublinksOf70, null, null), "Desc"));
            Assert.Equal(new List<string> { "http://a.example/" }, Read(mSublinks.GetSelectCommand(mConn, sublinksOf70, null, null), "DescUrl"));

            // delete the links of group 70: the other group's link stays
            using (DbCommand comm = mImgLink.GetDeleteCommand(mConn, group70))
            {
                Assert.Equal(1, mImgLink.ExecuteNonQuery(comm));
            }
            Assert.Equal(new List<string> { "Link B" }, Read(mImgLink.GetSelectCommand(mConn, null, null, null), "Title"));
        }

        [Fact]
        public void AnEditedSublink_KeepsItsUpdateTagUntilRestored_AndACopyIsNewUnderItsGroup()
        {
            ISublink sublink = mSublinks;
            var row = new JW_Sublink { UUID = 21, ID = 900, PlanUUID = 7, GroupUUID = 70, Desc = "Old", DescBak = "Old", DescUrl = "http://a.example/", DescUrlBak = "http://a.example/", Tag = ETagType.Default };
            using (DbCommand comm = sublink.GetInsertCommand(mConn))
            {
                sublink.SetParameter(comm, row);
                Assert.Equal(1, sublink.ExecuteNonQuery(comm));
            }
            row.Desc = "New";
            row.Tag = ETagType.Update;
            using (DbCommand comm = sublink.GetUpdateCommand(mConn, 21, "Desc", "Tag"))
            {
                sublink.SetParameter(comm, row, "Desc", "Tag");
                Assert.Equal(1, sublink.ExecuteNonQuery(comm));
            }
            var byUuid = new List<SqlWhere> { sublink.GetWhereEqual(ESqlConnectionSign.And, "UUID", 21L) };

            // still edited: the default-tag command leaves it tagged Update
            using (DbCommand comm = sublink.GetDefaultTagCommand(mConn, 21L))
            {
                Assert.Equal(0, sublink.ExecuteNonQuery(comm));
            }
            // restored: back to the online text, tagged Default
            using (DbCommand comm = sublink.GetRestoreCommand(mConn, 21L))
            {
                Assert.Equal(1, sublink.ExecuteNonQuery(comm));
            }
            Assert.Equal(new List<string> { "Old" }, Read(sublink.GetSelectCommand(mConn, byUuid, null, null), "Desc"));
            Assert.Equal(new List<string> { ((short)ETagType.Default).ToString() }, Read(sublink.GetSelectCommand(mConn, byUuid, null, null), "Tag"));

            // a copy under group 71 is a new row: no platform ID, tagged Add
            using (DbCommand comm = sublink.GetCopyCommand(mConn, 21, 7, 0, 71, 0, 22))
            {
                Assert.Equal(1, sublink.ExecuteNonQuery(comm));
            }
            var copy = new List<SqlWhere> { sublink.GetWhereEqual(ESqlConnectionSign.And, "GroupUUID", 71L) };
            Assert.Equal(new List<string> { "22" }, Read(sublink.GetSelectCommand(mConn, copy, null, null), "UUID"));
            Assert.Equal(new List<string> { "0" }, Read(sublink.GetSelectCommand(mConn, copy, null, null), "ID"));
            Assert.Equal(new List<string> { ((short)ETagType.Add).ToString() }, Read(sublink.GetSelectCommand(mConn, copy, null, null), "Tag"));
        }
    }
}
