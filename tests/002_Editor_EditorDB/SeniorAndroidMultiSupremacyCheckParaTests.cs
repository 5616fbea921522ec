using System;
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
    /// The account tracking parameter of the advanced Android multi-supremacy component
    /// (BSeniorAndroidMultiSupremacy.CheckPara) on a real SQLite file: the row's target address gets
    /// "xl=&lt;account&gt;" and the row is marked changed; the id-list Update with no ids changes no row.
    /// </summary>
    public class SeniorAndroidMultiSupremacyCheckParaTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;

        public SeniorAndroidMultiSupremacyCheckParaTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editordb-ams-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            mKey = new DBKey { Key = "30077", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, false));
        }

        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        [Fact]
        public void CheckParaAddsTheAccountParameterToTheTargetAddress()
        {
            var helper = new DBHelper(mKey);
            using (var comm = helper.Conn.CreateCommand())
            {
                comm.CommandText = "INSERT INTO " + JW_SeniorAndroidMultiSupremacy.TableName + " (UUID, GroupUUID, Tag, TargetUrl, Title, LocalStatus) VALUES (@u, 5, " + (short)ETagType.Default + ", 'a.com/p', 't', '')";
                comm.Parameters.Add(new SQLiteParameter("@u", 701L));
                Assert.Equal(1, comm.ExecuteNonQuery());
            }

            BSeniorAndroidMultiSupremacy.CheckPara(mKey, new TaskCommand(), 1);

            var columns = new[] { nameof(MSeniorAndroidMultiSupremacy.TargetUrl), nameof(MSeniorAndroidMultiSupremacy.Tag) };
            var read = BSeniorAndroidMultiSupremacy.GetByIndex(new DBHelper(mKey).Conn, 701L, Array.ConvertAll(columns, c => new SqlColumn { TableName = JW_SeniorAndroidMultiSupremacy.TableName, ColumnName = c }));
            Assert.Equal("http://a.com/p?xl=30077", read.TargetUrl);
            Assert.Equal(ETagType.Update, read.Tag);
        }

        [Fact]
        public void AnEmptyIdListUpdatesNoRow()
        {
            var helper = new DBHelper(mKey);
            using (var comm = helper.Conn.CreateCommand())
            {
                comm.CommandText = "INSERT INTO " + JW_SeniorAndroidMultiSupremacy.TableName + " (UUID, GroupUUID, Tag, TargetUrl, Title, LocalStatus) VALUES (@u, 5, " + (short)ETagType.Default + ", 'a.com/p', 't', '')";
                comm.Parameters.Add(new SQLiteParameter("@u", 702L));
                Assert.Equal(1, comm.ExecuteNonQuery());
            }

            Assert.Equal(0, BSeniorAndroidMultiSupremacy.Update(helper.Conn, new System.Collections.Generic.List<long>(), "x", nameof(MSeniorAndroidMultiSupremacy.Title)));

            var read = BSeniorAndroidMultiSupremacy.GetByIndex(new DBHelper(mKey).Conn, 702L, new SqlColumn { TableName = JW_SeniorAndroidMultiSupremacy.TableName, ColumnName = nameof(MSeniorAndroidMultiSupremacy.Title) });
            Assert.Equal("t", read.Title);
        }

        [Fact]
        public void CheckParaMarksTheRewrittenRowsGroupAsEdited()
        {
            var helper = new DBHelper(mKey);
            using (var comm = helper.Conn.CreateCommand())
            {
                comm.CommandText = "INSERT INTO " + JW_SeniorAndroidMultiSupremacy.TableName + " (UUID, GroupUUID, Tag, TargetUrl, Title, LocalStatus) VALUES (@u, 9106, " + (short)ETagType.Default + ", 'a.com/p', 't', '')";
                comm.Parameters.Add(new SQLiteParameter("@u", 703L));
                Assert.Equal(1, comm.ExecuteNonQuery());
            }

            BSeniorAndroidMultiSupremacy.CheckPara(mKey, new TaskCommand(), 1);

            Assert.Contains(9106L, TreeEditStatusFactory.GetEditedParents(mKey, EDataType.SeniorAndroidMultiSupremacy));
        }
    }
}
