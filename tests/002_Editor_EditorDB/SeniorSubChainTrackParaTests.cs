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
    /// The account tracking parameter of the sub-chain component (BSeniorSubChain.CheckPara) on a
    /// real SQLite file: every address column of every row gets "xl=&lt;account&gt;", the row is marked
    /// changed, and the row's errors are those of its new values; and its tracking-URL edit
    /// (BSeniorSubChain.TrackURL, the entry BatchTrackPara calls) on the address.
    /// </summary>
    public class SeniorSubChainTrackParaTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;

        public SeniorSubChainTrackParaTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editordb-subchain-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            mKey = new DBKey { Key = "30032", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, false));
        }

        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        [Fact]
        public void CheckParaAddsTheAccountParameterToEveryAddress()
        {
            // The row is written with the test's own SQL (only the columns the check reads).
            var helper = new DBHelper(mKey);
            using (var comm = helper.Conn.CreateCommand())
            {
                comm.CommandText = "INSERT INTO " + JW_SeniorSubChain.TableName + " (UUID, GroupUUID, Tag, TargetUrl, Target1, Title, LocalStatus) VALUES (@u, 5, " + (short)ETagType.Default + ", 'a.com/p', 'b.com/q?x=1', 't', '')";
                comm.Parameters.Add(new SQLiteParameter("@u", 901L));
                Assert.Equal(1, comm.ExecuteNonQuery());
            }

            BSeniorSubChain.CheckPara(mKey, new TaskCommand(), 1);

            var columns = new[] { nameof(MSeniorSubChain.TargetUrl), nameof(MSeniorSubChain.Target1), nameof(MSeniorSubChain.Tag), nameof(MSeniorSubChain.LocalStatus) };
            var read = BSeniorSubChain.GetByIndex(new DBHelper(mKey).Conn, 901L, Array.ConvertAll(columns, c => new SqlColumn { TableName = JW_SeniorSubChain.TableName, ColumnName = c }));
            Assert.Equal("http://a.com/p?xl=30032", read.TargetUrl);
            Assert.Equal("http://b.com/q?x=1&xl=30032", read.Target1);
            Assert.Equal(ETagType.Update, read.Tag);
            Assert.Contains("\"Title\"", read.LocalStatus);
        }

        [Fact]
        public void CheckParaMarksTheChangedRowsGroupAsEdited()
        {
            var helper = new DBHelper(mKey);
            using (var comm = helper.Conn.CreateCommand())
            {
                comm.CommandText = "INSERT INTO " + JW_SeniorSubChain.TableName + " (UUID, GroupUUID, Tag, TargetUrl, Title, LocalStatus) VALUES (@u, 6, " + (short)ETagType.Default + ", 'a.com/p', 't', '')";
                comm.Parameters.Add(new SQLiteParameter("@u", 903L));
                Assert.Equal(1, comm.ExecuteNonQuery());
            }

            BSeniorSubChain.CheckPara(mKey, new TaskCommand(), 1);

            // The tree marks the row's own group.
            Assert.Contains(6L, TreeEditStatusFactory.GetEditedParents(mKey, EDataType.SeniorSubChain));
        }

        [Fact]
        public void TrackUrlSetsTheTemplatesParametersOnTheAddressAndMarksTheRow()
        {
            var helper = new DBHelper(mKey);
            using (var comm = helper.Conn.CreateCommand())
            {
                comm.CommandText = "INSERT INTO " + JW_SeniorSubChain.TableName + " (UUID, PlanUUID, PlanID, GroupUUID, GroupID, Tag, TargetUrl, Target1, Title, LocalStatus, LastUpdateTime) VALUES (@u, 4, 0, 5, 0, " + (short)ETagType.Default + ", 'a.com/p?old=1', 'b.com/q', 't', '', @t)";
                comm.Parameters.Add(new SQLiteParameter("@u", 902L));
                comm.Parameters.Add(new SQLiteParameter("@t", DateTime.Now));
                Assert.Equal(1, comm.ExecuteNonQuery());
            }
            var template = new MConditionTemplate { IsTransCode = false, TargetURL = "" };
            template.URLModel.URLOpt = EURLEditOpt.Parameter;
            template.URLModel.Coloums = new List<string> { nameof(MSeniorSubChain.TargetUrl) };
            template.Conditionitems = new List<MConditionItem>
            {
                new MConditionItem { ParameterName = "unit", ParameterType = new MConditionParameter { ColumnName = EDTypeColumn.推广单元列.ToString(), SpellType = ETrackSpellType.NoSpell } },
            };

            Assert.True(BSeniorSubChain.TrackURL(new TaskCommand(), mKey, new List<long> { 902L }, template).Result);

            var columns = new[] { nameof(MSeniorSubChain.TargetUrl), nameof(MSeniorSubChain.Target1), nameof(MSeniorSubChain.Tag) };
            var read = BSeniorSubChain.GetByIndex(new DBHelper(mKey).Conn, 902L, Array.ConvertAll(columns, c => new SqlColumn { TableName = JW_SeniorSubChain.TableName, ColumnName = c }));
            Assert.StartsWith("http://a.com/p?unit=", read.TargetUrl);
            Assert.DoesNotContain("old=1", read.TargetUrl);
            Assert.Equal("b.com/q", read.Target1);
            Assert.Equal(ETagType.Update, read.Tag);
        }
    }
}
