/*
 * Copies one text column (Name, or Word for keywords) of the selected rows of a plan, group,
 * keyword or idea table to the clipboard, one value per line. The constructor stores the task
 * command, database key and selected uuids and gets the connection. ExportToClipboard then queries
 * the uuids in chunks of EditorConfig.TaskCount with an IN clause. It appends each value to one
 * shared builder, reports progress per row and writes the whole builder to the clipboard after
 * each chunk.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Text;
using App.Logging;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Editor.DalSQLite.Basic;
using Pro.Common;
using Editor.Domain.Config;

namespace Editor.BLL.ImportExport.Export
{
    public class ExportName
    {
        /// <summary>
        /// Uuids chosen by the caller; their count is the progress total, and they are split into
        /// chunks for querying.
        /// </summary>
        private List<long> mSelectedUuid;
        private TaskCommand mComm;
        private Domain.Common.DBKey mKey;
        private Domain.Common.StringCache.StringReference mWordReference = new Domain.Common.StringCache.StringReference();
        /// <summary>
        /// Taken once in the constructor for mKey and reused by every chunk query.
        /// </summary>
        private DbConnection mConn;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aSelectedUuid"></param>
        public ExportName(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid)
        {
            mKey = aKey;
            mComm = aComm;
            mSelectedUuid = aSelectedUuid;
            mConn = BLL.Factory.DalFactory.DBManager.DBConn.GetConn(aKey);
        }

        /// <summary>
        /// Returns false if cancelled before the query starts or if an exception escapes the chunk
        /// loop; otherwise true, even when a chunk failed or cancellation stopped reading partway.
        /// </summary>
        public bool ExportToClipboard(EDataType aType)
        {
            try
            {
                if ((this.mComm.IsCancel))
                    return false;
                int Total = this.mSelectedUuid.Count;
                int ExportIndex = 0;
                var _ExportSB = new StringBuilder();
                string TableName = "";
                List<string> ExportColumns = new List<string>();

                switch (aType)
                {
                    case EDataType.Plan:
                        ExportColumns.Add("Name");
                        TableName = JW_Plan.TableName;
                        break;
                    case EDataType.Group:
                        ExportColumns.Add("Name");
                        TableName = JW_Group.TableName;
                        break;
                    case EDataType.Keyword:
                        ExportColumns.Add("Word");
                        TableName = JW_Keyword.TableName;
                        break;
                    case EDataType.Idea:
                        ExportColumns.Add("Name");
                        TableName = JW_Idea.TableName;
                        break;
                    // Any other type leaves ExportColumns empty, so reading ExportColumns[0] below
                    // throws and the outer catch logs it and returns false.
                    default:
                        break;
                }
                if (this.mComm.IsCancel)
                    return false;

                List<SqlColumn> sqlColumns = new List<SqlColumn>();
                sqlColumns.Add(new SqlColumn { ColumnName = "Uuid", TableName = TableName });
                foreach (var item in ExportColumns)
                {
                    sqlColumns.Add(new SqlColumn { ColumnName = item, TableName = TableName });
                }

                List<List<long>> TaskUuids = TaskSplitHelper<long>.SplitCollectionsByPer(this.mSelectedUuid,EditorConfig.TaskCount);
                var _DBase = new DBasic();
                // Selects only the export column and Uuid; the reader later looks the value up by
                // that same column name.
                string _Sql = $@"select {ExportColumns[0]},Uuid from {TableName}";
                foreach (var aUuids in TaskUuids)
                {
                    try
                    {
                        //使用IN代替OR
                        var QueryBuilder = new StringBuilder();
                        // The ids are longs, so they go in as bare numbers without quoting. For a
                        // chunk 5, 9, 12 the builder holds "5,9,12," and the trailing comma is
                        // dropped, giving "where uuid in (5,9,12)".
                        foreach (var item in aUuids)
                        {
                            QueryBuilder.Append(item);
                            QueryBuilder.Append(",");
                        }
                        int QueryBuilderLength = QueryBuilder.Length;
                        QueryBuilder = QueryBuilder.Remove(QueryBuilderLength - 1, 1);

                        StringBuilder sb = new StringBuilder();
                        sb.Append(_Sql);

                        sb.Append($" where uuid in ({QueryBuilder.ToString()})");
                        var _DbCommand = _DBase.GetCustomCommand(this.mConn, sb.ToString(), null);
                        using (DbDataReader reader = _DBase.ExecuteReader(_DbCommand))
                        {
                            if (reader != null)
                            {
                                // Rows arrive in the order the database returns them, not the
                                // order of mSelectedUuid, and uuids with no row add nothing, so
                                // ExportIndex can end below Total.
                                while (reader.Read())
                                {
                                    // Cancellation ends only this chunk's row loop; the clipboard
                                    // is still written and later chunks still run their queries.
                                    if (this.mComm.IsCancel)
                                        break;
                                    _ExportSB.Append(reader[ExportColumns[0]].ToString());
                                    _ExportSB.AppendLine();
                                    //一次计算一次进度
                                    MyTools.CountIncrement(ref ExportIndex);
                                    this.mComm.ReportValue(ExportIndex, Total, null);
                                }
                            }
                        }
                        // The builder is never cleared, so each chunk rewrites the clipboard with
                        // all text gathered so far and the last write holds every row; the write
                        // is passed to the current WPF Application with normal dispatcher
                        // priority.
                        Domain.Common.InvokeHelper.Invoke(System.Windows.Application.Current, () =>
                        {
                            MyClipboard.SetDataObject(_ExportSB.ToString());
                        }, System.Windows.Threading.DispatcherPriority.Normal);

                    }

                    catch (System.Exception ex)
                    {
                        // A failed chunk is logged and skipped, and the loop goes on with the next
                        // chunk.
                        LogContext.GetLogger().Print.Error(ex);
                    }
                }

                return true;
            }
            catch (System.Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }

        }
    }
}
