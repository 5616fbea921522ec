using System;
using System.Collections.Generic;
using System.Linq;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.EditorDB.TableColumn;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// What BSeniorAtlas.ReplaceAndValid's ComputeValid calls and no piece holds: the row rule (ValidSelector), the columns a one-column
    /// check reads (SqlColumnFactory.FindColumn) and the batch runner (CustomThread.ThreadResultOfUuid).
    /// </summary>
    public partial class BSeniorAtlas
    {
        /// <summary>
        /// A row needs the check when it is not deleted and at least one of the columns named is one that ToValid checks
        /// (all, when none are named), as BSeniorGoodsWindow.IsNeedValid.
        /// </summary>
        private static bool ValidSelector(MSeniorAtlas aItem, List<string> aColumns)
        {
            return aItem != null && aItem.Tag != ETagType.Delete && (aColumns == null || aColumns.Count == 0 || aColumns.Any(ValidColumns.Contains));
        }

        private static class SqlColumnFactory
        {
            /// <summary>
            /// The columns ComputeValid reads for a check of aColumn: the row's key, group, tag and error markers, and aColumn.
            /// </summary>
            public static SqlColumn[] FindColumn(DBHelper aHelper, string aTableName, string aColumn)
            {
                return new[] { CSeniorAtlas.UUID, CSeniorAtlas.GroupUUID, CSeniorAtlas.Tag, CSeniorAtlas.LocalStatus, aColumn }.Distinct()
                    .Select(c => new SqlColumn { ColumnName = c, TableName = aTableName }).ToArray();
            }
        }

        private static class CustomThread
        {
            /// <summary>
            /// Runs aWork on the UUIDs in chunks of EditorConfig.TaskCount side by side.
            /// </summary>
            public static void ThreadResultOfUuid(List<long> aUuids, TaskCommand aComm, object aState, Action<List<long>> aWork)
            {
                System.Threading.Tasks.Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aUuids, EditorConfig.TaskCount), aWork);
            }
        }
    }
}
