using System.Collections.Generic;
using Editor.Domain.EditorLog;
using Editor.Domain.EditorLog.TableColumn;
using Editor.Domain.SQL.Model;

namespace Editor.Domain.Config
{
    public partial class DataGridConfig
    {
        /// <summary>
        /// 操作日志表格配置 (JW_OperationLog); DataGridConfig.ShortSublinksAndLists.cs holds another version of this
        /// class over a JW_Operation table that nothing declares, whose columns the log table lacks
        /// </summary>
        public partial class Operation
        {
            /// <summary>
            /// 默认排序：none, as in DataGridConfig.ShortSublinksAndLists.cs
            /// </summary>
            public static List<SqlSort> DefaultSort = null;

            /// <summary>
            /// 显示的列
            /// </summary>
            public static List<SqlColumn> GridShowColumns = new List<SqlColumn>
            {
                new SqlColumn { ColumnName = COperationLog.UUID, TableName = JW_OperationLog.TableName },
                new SqlColumn { ColumnName = COperationLog.AccountId, TableName = JW_OperationLog.TableName },
                new SqlColumn { ColumnName = COperationLog.AccountName, TableName = JW_OperationLog.TableName },
                new SqlColumn { ColumnName = COperationLog.Function, TableName = JW_OperationLog.TableName },
                new SqlColumn { ColumnName = COperationLog.ModificationTime, TableName = JW_OperationLog.TableName },
                new SqlColumn { ColumnName = COperationLog.Remarks, TableName = JW_OperationLog.TableName },
                new SqlColumn { ColumnName = COperationLog.Tag, TableName = JW_OperationLog.TableName },
                new SqlColumn { ColumnName = COperationLog.LogData, TableName = JW_OperationLog.TableName },
                new SqlColumn { ColumnName = COperationLog.LogFileName, TableName = JW_OperationLog.TableName },
                new SqlColumn { ColumnName = COperationLog.IsUpLoaded, TableName = JW_OperationLog.TableName },
                new SqlColumn { ColumnName = COperationLog.Guid, TableName = JW_OperationLog.TableName }
            };

            /// <summary>
            /// 行定位列
            /// </summary>
            public static SqlColumn IndexColumn = new SqlColumn { ColumnName = COperationLog.UUID, TableName = JW_OperationLog.TableName };
        }

        /// <summary>
        /// 推广组表格配置: the column lists the header filters look up
        /// </summary>
        public partial class Group
        {
            /// <summary>
            /// 关联查询带出的列 (no table name in a filter)
            /// </summary>
            public static List<string> UnionColumns = new List<string>();

            /// <summary>
            /// 报告列 (no table name in a filter)
            /// </summary>
            public static List<string> ReportColumns = new List<string>();
        }
    }
}
