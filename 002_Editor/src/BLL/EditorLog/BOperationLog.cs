using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;
using Editor.BLL.Factory;
using Editor.DalSQLite.EditorLog;
using Editor.Domain.Common;
using Editor.Domain.EditorLog;
using Editor.Domain.EditorLog.TableColumn;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorLog
{
    /// <summary>
    /// 操作日志 (JW_OperationLog)：the rows the operation log grid pages through
    /// </summary>
    public class BOperationLog
    {
        static DOperationLog Dal = DalFactory.EditorLog.OperationLog;

        /// <summary>
        /// Every column of the table, read when no columns are named.
        /// </summary>
        private static readonly string[] AllColumns = new string[]
        {
            COperationLog.UUID, COperationLog.AccountId, COperationLog.AccountName, COperationLog.Function,
            COperationLog.ModificationTime, COperationLog.Remarks, COperationLog.Tag, COperationLog.LogData,
            COperationLog.LogFileName, COperationLog.IsUpLoaded, COperationLog.Guid
        };

        #region 表格数据
        /// <summary>
        /// 加载表格数据：the rows of aUUIDs, in the order of aUUIDs; never null
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<object> GridLoadData(DBKey aKey, List<long> aUUIDs, List<SqlSort> aSorts, SqlColumn[] aColumns)
        {
            List<object> ret = new List<object>();
            try
            {
                if (aUUIDs == null || aUUIDs.Count == 0) { return ret; }

                ConcurrentDictionary<long, int> dicpost = new ConcurrentDictionary<long, int>();
                for (int i = 0; i < aUUIDs.Count; i++)
                {
                    dicpost[aUUIDs[i]] = i;
                }

                // the key column is read too, so the rows can be put back in the caller's order
                List<SqlColumn> columns = aColumns == null || aColumns.Length == 0 ? null : aColumns.ToList();
                if (columns != null && !columns.Any(c => c.ColumnName == COperationLog.UUID))
                {
                    columns.Add(new SqlColumn { ColumnName = COperationLog.UUID, TableName = JW_OperationLog.TableName });
                }
                List<SqlWhere> wheres = new List<SqlWhere>
                {
                    Dal.GetWhere(JW_OperationLog.TableName, COperationLog.UUID, ESqlConnectionSign.And, ESqlSearchSign.Contain, aUUIDs.ToArray())
                };
                List<MOperationLog> retModelList = GetList(aKey, wheres, aSorts, columns == null ? null : columns.ToArray());

                if (retModelList != null && retModelList.Count > 0)
                {
                    retModelList.Sort((x, y) => dicpost[x.UUID].CompareTo(dicpost[y.UUID]));
                    foreach (MOperationLog tmpItem in retModelList)
                    {
                        ret.Add(tmpItem);
                    }
                }
            }
            catch (Exception ex) { App.Logging.LogContext.GetLogger().Print.Error(ex); }
            return ret;
        }

        /// <summary>
        /// 只返回搜索SQL，不执行查询；null when it cannot be built
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DbCommand GridSelectIndexCommand(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, SqlColumn aIndexColumn)
        {
            try
            {
                DBHelper db = new DBHelper(aKey);
                return Dal.GetSelectIndexCommand(db.Conn, aWheres, aSorts, aGroups, aIndexColumn);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
        #endregion

        #region 获取列表
        /// <summary>
        /// 获取列表：null on failure, an empty list when nothing matches
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MOperationLog> GetList(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts = null, params SqlColumn[] aColumns)
        {
            try
            {
                List<MOperationLog> ret = new List<MOperationLog>();
                DBHelper dbHelper = new DBHelper(aKey);
                using (DbCommand cmd = Dal.GetSelectCommand(dbHelper.Conn, aWheres, aSorts, null, aColumns))
                {
                    using (DbDataReader dr = Dal.ExecuteReader(cmd))
                    {
                        if (dr != null)
                        {
                            while (dr.Read())
                            {
                                MOperationLog m = new MOperationLog();
                                ReaderToModel(dr, m, aColumns);
                                ret.Add(m);
                            }
                        }
                    }
                }
                return ret;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 读取当前行到实体：the named columns, or every column when none are named
        /// </summary>
        private static void ReaderToModel(DbDataReader aReader, MOperationLog aTargetModel, params SqlColumn[] aColumns)
        {
            string[] tNames = (aColumns == null || aColumns.Length == 0) ? AllColumns : aColumns.Select(c => c.ColumnName).ToArray();
            foreach (string tName in tNames)
            {
                object value = aReader[tName];
                switch (tName)
                {
                    case COperationLog.UUID: aTargetModel.SqlSetUUID(value); break;
                    case COperationLog.AccountId: aTargetModel.SqlSetAccountId(value); break;
                    case COperationLog.AccountName: aTargetModel.SqlSetAccountName(value); break;
                    case COperationLog.Function: aTargetModel.SqlSetFunction(value); break;
                    case COperationLog.ModificationTime: aTargetModel.SqlSetModificationTime(value); break;
                    case COperationLog.Remarks: aTargetModel.SqlSetRemarks(value); break;
                    case COperationLog.Tag: aTargetModel.SqlSetTag(value); break;
                    case COperationLog.LogData: aTargetModel.SqlSetLogData(value); break;
                    case COperationLog.LogFileName: aTargetModel.SqlSetLogFileName(value); break;
                    case COperationLog.IsUpLoaded: aTargetModel.SqlSetIsUpLoaded(value); break;
                    case COperationLog.Guid: aTargetModel.SqlSetGuid(value); break;
                }
            }
        }
        #endregion
    }
}
