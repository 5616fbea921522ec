using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using Editor.Application.Manager;
using Editor.BLL.EditorLog;
using Editor.BLL.Factory;
using Editor.DalSQLite.Manager;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Common.Filter;
using Editor.Domain.Config;
using Editor.Domain.EditorLog;
using Editor.Domain.EditorLog.TableColumn;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Xunit;

namespace Tests.EditorApplication
{
    /// <summary>
    /// The operation log grid (CenterOperationLogHelper) without its view: the conditions of its
    /// header filters (FilterManager), the index query and the row load of BOperationLog over
    /// DataGridConfig.Operation, as its DataGridHelper calls them, on a real SQLite file. The log
    /// table's own creation script is hidden (EditorLog_20200401), so the test makes the table from
    /// the column names of COperationLog.
    /// </summary>
    public class OperationLogGridTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;

        public OperationLogGridTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editorlog-grid-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            mKey = new DBKey { Key = "40001", DBType = EDBType.EditorDB };
            string path = DBFileManager.GetDatabasePath(mKey);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (var conn = new SQLiteConnection("Data Source=" + path))
            {
                conn.Open();
                using (var comm = conn.CreateCommand())
                {
                    comm.CommandText = "CREATE TABLE " + JW_OperationLog.TableName + " (UUID INTEGER PRIMARY KEY, AccountId INTEGER, AccountName TEXT, "
                        + "Function INTEGER, ModificationTime DATETIME, Remarks TEXT, Tag TEXT, LogData TEXT, LogFileName TEXT, IsUpLoaded INTEGER, Guid TEXT);";
                    comm.ExecuteNonQuery();
                }
                Insert(conn, 1, "a", EFunctionType.UpdateFile, new DateTime(2026, 3, 1, 9, 0, 0));
                Insert(conn, 2, "b", EFunctionType.AddUpdateDeleteSelect, new DateTime(2026, 3, 2, 9, 0, 0));
                Insert(conn, 3, "c", EFunctionType.UpdateFile, new DateTime(2026, 3, 3, 9, 0, 0));
            }
        }

        private static void Insert(SQLiteConnection aConn, long aUUID, string aAccount, EFunctionType aFunction, DateTime aTime)
        {
            using (var comm = aConn.CreateCommand())
            {
                comm.CommandText = "INSERT INTO " + JW_OperationLog.TableName + " (UUID, AccountId, AccountName, Function, ModificationTime, Remarks, Tag, LogData, LogFileName, IsUpLoaded, Guid) "
                    + "VALUES (@UUID, @AccountId, @AccountName, @Function, @ModificationTime, @Remarks, @Tag, @LogData, @LogFileName, @IsUpLoaded, @Guid);";
                comm.Parameters.AddWithValue("@UUID", aUUID);
                comm.Parameters.AddWithValue("@AccountId", 40001);
                comm.Parameters.AddWithValue("@AccountName", aAccount);
                comm.Parameters.AddWithValue("@Function", (int)aFunction);
                comm.Parameters.AddWithValue("@ModificationTime", aTime);
                comm.Parameters.AddWithValue("@Remarks", "r" + aUUID);
                comm.Parameters.AddWithValue("@Tag", "t");
                comm.Parameters.AddWithValue("@LogData", "d" + aUUID);
                comm.Parameters.AddWithValue("@LogFileName", "log" + aUUID);
                comm.Parameters.AddWithValue("@IsUpLoaded", (int)ELogUpLoadStaus.UpLoading);
                comm.Parameters.AddWithValue("@Guid", "g" + aUUID);
                comm.ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            FilterManager.CloseAll(EDataType.OperationLog);
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        [Fact]
        public void AnAccountHeaderFilterAndATimeSortPageTheMatchingRowsNewestFirst()
        {
            // the header filter as the helper's PopupFilterSure stores it for the 账户 column
            FilterManager.CloseAll(EDataType.OperationLog);
            var item = new MHeaderSearchItem
            {
                TableName = DataGridConfig.Group.UnionColumns.Contains(COperationLog.AccountName) ? "" : JW_OperationLog.TableName,
                SearchName = COperationLog.AccountName,
                SearchType = EDataType.Group,
                SearchSign = ESqlSearchSign.Equal,
                ValueList = new List<object> { "a", "c" },
                TextList = new List<string> { "a", "c" }
            };
            FilterManager.SetHeaderLogSearch(EDataType.OperationLog,
                new MHeaderSearch { Uuid = COperationLog.AccountName, SearchItems = new List<MHeaderSearchItem> { item } }, COperationLog.AccountName, "账户:a,c");
            // the sort its GridSortBindingDataIndex builds for a descending time column
            var sorts = new List<SqlSort> { new SqlSort { ColumnName = COperationLog.ModificationTime, Order = ESqlOrder.Desc, TableName = JW_OperationLog.TableName } };

            var uuids = new List<long>();
            using (DbCommand comm = BOperationLog.GridSelectIndexCommand(mKey, FilterManager.GetFilterLogSql(EDataType.OperationLog), sorts, null, DataGridConfig.Operation.IndexColumn))
            using (DbDataReader reader = comm.ExecuteReader())
            {
                while (reader.Read())
                {
                    uuids.Add(Convert.ToInt64(reader[0]));
                }
            }
            Assert.Equal(new long[] { 3, 1 }, uuids);

            List<MOperationLog> rows = BOperationLog.GridLoadData(mKey, uuids, sorts, DataGridConfig.Operation.GridShowColumns.ToArray()).Cast<MOperationLog>().ToList();
            Assert.Equal(new long[] { 3, 1 }, rows.Select(r => r.UUID));
            Assert.Equal("c", rows[0].AccountName);
            Assert.Equal(EFunctionType.UpdateFile, rows[0].Function);
            Assert.Equal(new DateTime(2026, 3, 3, 9, 0, 0), rows[0].ModificationTime);
            Assert.Equal("log3", rows[0].LogFileName);
            Assert.Equal(ELogUpLoadStaus.UpLoading, rows[0].IsUpLoaded);
            Assert.Equal("g1", rows[1].Guid);
        }
    }
}
