using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Threading.Tasks;
using Editor.BLL.Factory;
using Editor.BLL.ImportExport.Batch;
using Editor.DalSQLite.Manager;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Common.Batch;
using Xunit;

namespace Tests.Editor
{
    /// <summary>
    /// A batch add of keyword rows (pasted lines with plan and group names) through BatchWorkData:
    /// the check step sorts the lines, Execute writes them under their group.
    /// </summary>
    public class BatchAddTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;

        public BatchAddTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editor-batch-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            mKey = new DBKey { Key = "30031", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, false));
        }

        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        private List<string> Rows(string aSql, params object[] aValues)
        {
            var rows = new List<string>();
            using (DbCommand comm = new DBHelper(mKey).Conn.CreateCommand())
            {
                comm.CommandText = aSql;
                for (int i = 0; i < aValues.Length; i++)
                {
                    comm.Parameters.Add(new SQLiteParameter("p" + i, aValues[i]));
                }
                using (DbDataReader reader = comm.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var cells = new List<string>();
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            cells.Add(Convert.ToString(reader.GetValue(i), System.Globalization.CultureInfo.InvariantCulture));
                        }
                        rows.Add(string.Join("|", cells));
                    }
                }
            }
            return rows;
        }

        [Fact]
        public void PastedKeywordLines_AreAddedUnderTheirGroup_AndAnUnknownGroupsLineIsLeft()
        {
            Rows("INSERT INTO JW_Plan (UUID, ID, Name) VALUES (11, 111, '鲜花计划')");
            Rows("INSERT INTO JW_Group (UUID, ID, PlanUUID, PlanID, Name) VALUES (21, 221, 11, 111, '玫瑰单元')");

            var select = new BatchEditSelectInfo
            {
                DataType = EDataType.Keyword,
                TypeOfAdd = AddType.AddAndModeify,
                BatchType = EBatchEditSelectType.Contain,
                Document = new List<string>
                {
                    "鲜花计划\t玫瑰单元\t红玫瑰\t精确\t1.5\twww.a.com\t\t暂停",
                    "鲜花计划\t玫瑰单元\t白玫瑰\t短语\t2\t\t\t启用",
                    "鲜花计划\t没有的单元\t百合\t精确\t1\t\t\t启用",
                },
            };
            BatchEditCheckResult check = BatchWorkData.CheckAdd(mKey, select);
            Assert.Equal(2, check.DicCheckItem[EBatchDataType.KeywordAdd].Count);
            Assert.Single(check.DicCheckItem[EBatchDataType.Ignore]);

            Assert.True(new BatchWorkData(new TaskCommand { Key = mKey }, check).Execute());

            Assert.Equal(new[]
            {
                "白玫瑰|11|111|21|221|1|2||0|1",
                "红玫瑰|11|111|21|221|0|1.5|http://www.a.com|1|1",
            }, Rows("SELECT Word, PlanUUID, PlanID, GroupUUID, GroupID, MatchType, Price, VisitUrl, Pause, Tag FROM JW_Keyword ORDER BY Word"));

            // the batch gives the account's writer lock back: a write from another thread is not kept waiting
            Assert.True(Task.Run(() => { var other = new DBHelper(mKey); other.BeginTransaction(); other.Rollback(); other.ReleaseWriter(); }).Wait(10000));
        }

        [Fact]
        public void WindowEditedBackToItsDownloadedText_ReturnsToTheDefaultTag()
        {
            Rows("INSERT INTO JW_Plan (UUID, ID, Name) VALUES (11, 111, '鲜花计划')");
            Rows("INSERT INTO JW_Group (UUID, ID, PlanUUID, PlanID, Name) VALUES (21, 221, 11, 111, '玫瑰单元')");
            Rows("INSERT INTO JW_Windows (UUID, ID, PlanUUID, PlanID, GroupUUID, GroupID, Title1, Title1Bak, Description1, Description1Bak, Tag) "
                + "VALUES (31, 331, 11, 111, 21, 221, '热卖', '热卖', '改过', '新鲜', 2)");

            var check = new BatchEditCheckResult
            {
                SelectInfo = new BatchEditSelectInfo
                {
                    DataType = EDataType.Windows,
                    TypeOfAdd = AddType.AddAndModeify,
                    BatchType = EBatchEditSelectType.Select,
                    Document = new List<string> { "331\t热卖\t\t新鲜" },
                },
            };
            check.DicCheckItem[EBatchDataType.WindowsUpdate] = new List<BatchEditCheckItem> { new BatchEditCheckItem { Line = 0, ItemIndex = 31, GroupUuid = 21, PlanUuid = 11 } };

            Assert.True(new BatchWorkData(new TaskCommand { Key = mKey }, check).Execute());
            Assert.Equal(new[] { "新鲜|0" }, Rows("SELECT Description1, Tag FROM JW_Windows"));
        }

        [Fact]
        public void PCShortSublinkBatchEdit_KeepsTheRowsUUID()
        {
            Rows("INSERT INTO JW_Plan (UUID, ID, Name) VALUES (11, 111, '鲜花计划')");
            Rows("INSERT INTO JW_Group (UUID, ID, PlanUUID, PlanID, Name) VALUES (21, 221, 11, 111, '玫瑰单元')");
            Rows("INSERT INTO jw_pcshortsublinks (UUID, ID, PlanUUID, PlanID, GroupUUID, GroupID, Text2, Tag) VALUES (51, 551, 11, 111, 21, 221, '旧', 2)");

            var check = new BatchEditCheckResult
            {
                SelectInfo = new BatchEditSelectInfo
                {
                    DataType = EDataType.PCShortSublinks,
                    TypeOfAdd = AddType.AddAndModeify,
                    BatchType = EBatchEditSelectType.Select,
                    Document = new List<string> { "551\t\t\t\t新" },
                },
            };
            check.DicCheckItem[EBatchDataType.PCShortSublinksUpdate] = new List<BatchEditCheckItem> { new BatchEditCheckItem { Line = 0, ItemIndex = 51, GroupUuid = 21, PlanUuid = 11 } };

            Assert.True(new BatchWorkData(new TaskCommand { Key = mKey }, check).Execute());
            Assert.Equal(new[] { "51|新" }, Rows("SELECT UUID, Text2 FROM jw_pcshortsublinks"));
        }

        [Fact]
        public void PCShortSublinkBatchEdit_UnquotesQuotedCells_AsTheAddDoes()
        {
            Rows("INSERT INTO JW_Plan (UUID, ID, Name) VALUES (@p0, @p1, @p2)", 11, 111, "鲜花计划");
            Rows("INSERT INTO JW_Group (UUID, ID, PlanUUID, PlanID, Name) VALUES (@p0, @p1, @p2, @p3, @p4)", 21, 221, 11, 111, "玫瑰单元");
            Rows("INSERT INTO jw_pcshortsublinks (UUID, ID, PlanUUID, PlanID, GroupUUID, GroupID, Text2, Tag) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7)", 51, 551, 11, 111, 21, 221, "旧", 2);

            var check = new BatchEditCheckResult
            {
                SelectInfo = new BatchEditSelectInfo
                {
                    DataType = EDataType.PCShortSublinks,
                    TypeOfAdd = AddType.AddAndModeify,
                    BatchType = EBatchEditSelectType.Select,
                    Document = new List<string> { "551\t\t\t\"www.a.com\"\t\"新\"" },
                },
            };
            check.DicCheckItem[EBatchDataType.PCShortSublinksUpdate] = new List<BatchEditCheckItem> { new BatchEditCheckItem { Line = 0, ItemIndex = 51, GroupUuid = 21, PlanUuid = 11 } };

            Assert.True(new BatchWorkData(new TaskCommand { Key = mKey }, check).Execute());
            Assert.Equal(new[] { "http://www.a.com|新" }, Rows("SELECT Url1, Text2 FROM jw_pcshortsublinks"));
        }

        [Fact]
        public void KeywordWhosePriceIsFixed_LosesItsStoredPriceError()
        {
            Rows("INSERT INTO JW_Plan (UUID, ID, Name) VALUES (11, 111, '鲜花计划')");
            Rows("INSERT INTO JW_Group (UUID, ID, PlanUUID, PlanID, Name) VALUES (21, 221, 11, 111, '玫瑰单元')");
            Rows("INSERT INTO JW_Keyword (UUID, ID, PlanUUID, PlanID, GroupUUID, GroupID, Word, Price, Tag, LocalStatus) "
                + "VALUES (41, 441, 11, 111, 21, 221, '红玫瑰', -1, 2, '[{\"ColumnName\":\"Price\",\"ErrorCode\":1}]')");

            var check = new BatchEditCheckResult
            {
                SelectInfo = new BatchEditSelectInfo
                {
                    DataType = EDataType.Keyword,
                    TypeOfAdd = AddType.AddAndModeify,
                    BatchType = EBatchEditSelectType.Select,
                    Document = new List<string> { "红玫瑰\t\t2" },
                },
            };
            check.DicCheckItem[EBatchDataType.KeywordUpdate] = new List<BatchEditCheckItem> { new BatchEditCheckItem { Line = 0, ItemIndex = 41, GroupUuid = 21, PlanUuid = 11 } };

            Assert.True(new BatchWorkData(new TaskCommand { Key = mKey }, check).Execute());
            Assert.Equal(new[] { "2|" }, Rows("SELECT Price, LocalStatus FROM JW_Keyword"));
        }
    }
}
