using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Reflection;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// The helpers that BLinks.AdvanceEdits's advanced edits (EditAdvanceFixed, EditAdvanceRegular) call, over the links table.
    /// </summary>
    public partial class BLinks
    {
        /// <summary>
        /// 统一文字编辑: each selected text column takes the edit's text (an empty one is passed over when
        /// IsSkipNull); false when no column was set.
        /// </summary>
        private static bool isChange(MLinks aModel, WordCommonEditModel aData)
        {
            bool tChanged = false;
            foreach (string tColumn in aData.Coloums)
            {
                PropertyInfo tProperty = typeof(MLinks).GetProperty(tColumn);
                if (tProperty == null || tProperty.PropertyType != typeof(string))
                {
                    continue;
                }
                if (aData.IsSkipNull && string.IsNullOrEmpty((string)tProperty.GetValue(aModel)))
                {
                    continue;
                }
                tProperty.SetValue(aModel, aData.CommonString);
                tChanged = true;
            }
            return tChanged;
        }

        /// <summary>
        /// 重复数更新 / 重新计算: links keep no repeat count (as UpdateRepeat and RepeatValid).
        /// </summary>
        private static void UpdateRepeatCount(long aGroupUUID)
        {
        }

        private static void ReCalculateRepeat(long aGroupUUID)
        {
        }

        /// <summary>
        /// 高级修改的列与数据
        /// </summary>
        private static class WordCommon
        {
            /// <summary>
            /// The columns an edit writes: the status, tag and update time that every edit sets, then the chosen ones.
            /// </summary>
            public static List<string> GetWordCommonSetColumn(DBKey aKey, WordCommonEditModel aData)
            {
                List<string> tColumns = new List<string> { nameof(MLinks.LocalStatus), nameof(MLinks.Tag), nameof(MLinks.LastUpdateTime) };
                tColumns.AddRange(aData.Coloums);
                return tColumns;
            }

            public static List<string> GetWordCommonSetColumn(DBKey aKey, MConditionTemplate aTemplate)
            {
                List<string> tColumns = new List<string> { nameof(MLinks.LocalStatus), nameof(MLinks.Tag), nameof(MLinks.LastUpdateTime) };
                tColumns.AddRange(aTemplate.URLModel.Coloums);
                return tColumns;
            }

            /// <summary>
            /// 检查编辑数据: false, with a message, when a column is not one of the links table's.
            /// </summary>
            public static bool CheckEditData(DbConnection aConn, List<string> aColumns, out string aMessage)
            {
                List<string> tTableColumns = new List<string>();
                using (DbCommand tComm = aConn.CreateCommand())
                {
                    tComm.CommandText = "PRAGMA table_info(" + JW_Links.TableName + ")";
                    using (DbDataReader tReader = tComm.ExecuteReader())
                    {
                        while (tReader.Read())
                        {
                            tTableColumns.Add(tReader["name"].ToString());
                        }
                    }
                }
                foreach (string tColumn in aColumns)
                {
                    if (!tTableColumns.Contains(tColumn))
                    {
                        aMessage = tColumn;
                        return false;
                    }
                }
                aMessage = string.Empty;
                return true;
            }

            /// <summary>
            /// 全部数据的索引; aResult false when the read fails or the task is cancelled.
            /// </summary>
            public static List<long> GetUUIDList(DbConnection aConn, bool aIsCancel, out bool aResult)
            {
                List<long> tUUIDs = new List<long>();
                aResult = !aIsCancel;
                if (aIsCancel)
                {
                    return tUUIDs;
                }
                try
                {
                    using (DbCommand tComm = linkDal.GetSelectCommand(aConn, null, null, null, new SqlColumn(nameof(MLinks.UUID))))
                    using (DbDataReader tReader = linkDal.ExecuteReader(tComm))
                    {
                        while (tReader != null && tReader.Read())
                        {
                            tUUIDs.Add(tReader.GetInt64(0));
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    aResult = false;
                }
                return tUUIDs;
            }
        }

        /// <summary>
        /// 任务检查: the account's database must be open.
        /// </summary>
        private static class TaskCheckHelper
        {
            public static bool CheckLibrary(TaskCommand aComm, DBKey aKey, out string aMessage)
            {
                DbConnection tConn = DalFactory.DBManager.DBConn.GetConn(aKey);
                if (tConn == null || tConn.State != ConnectionState.Open)
                {
                    aMessage = aKey.ToString();
                    return false;
                }
                aMessage = string.Empty;
                return true;
            }
        }

        /// <summary>
        /// 采集占用检查: this editor runs no collection, so no group is ever held by one.
        /// </summary>
        private static class FixedHelper
        {
            public static bool IsCollectionGetEdit(long aGroupUUID, DBKey aKey)
            {
                return true;
            }
        }
    }

    /// <summary>
    /// 列名集合: whether any of the names is in the list (BLinks.AdvanceEdits).
    /// </summary>
    internal static class ColumnListExtensions
    {
        public static bool Exists(this List<string> aColumns, params string[] aNames)
        {
            foreach (string tName in aNames)
            {
                if (aColumns.Contains(tName))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
