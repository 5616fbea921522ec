using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.EditorDB.TableColumn;
using Editor.Domain.SQL.Model;
using Pro.Common;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// JW_Tag（有修改标记的数据）的读取：the upload check (UploadCheckData) reads the table through it; no file held it.
    /// </summary>
    public class BTag
    {
        private static readonly string[] AllColumns = { CTag.UUID, CTag.DataType, CTag.Tag, CTag.LocalStatus, CTag.RepeatStatus, CTag.GroupUUID, CTag.PlanUUID };

        /// <summary>
        /// 通过读取器获取数据
        /// </summary>
        public static void GetDataReader(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DbCommand mCommand = DalFactory.EditorDB.Tag.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader mReader = DalFactory.EditorDB.Tag.ExecuteReader(mCommand))
                {
                    if (mReader != null)
                        aCallback.Invoke(mReader);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 读取当前行到实体：the named columns, or every column when none are named
        /// </summary>
        public static void ReaderToModel(DbDataReader aReader, MTag aTargetModel, params SqlColumn[] aColumns)
        {
            try
            {
                if (aTargetModel == null)
                    return;
                string[] tNames = (aColumns == null || aColumns.Length == 0) ? AllColumns : aColumns.Select(c => c.ColumnName).ToArray();
                foreach (string tName in tNames)
                {
                    object value = aReader[tName];
                    switch (tName)
                    {
                        case CTag.UUID: aTargetModel.UUID = MyConvert.ToLong(value); break;
                        case CTag.DataType: aTargetModel.DataType = (EDataType)MyConvert.ToInt(value); break;
                        case CTag.Tag: aTargetModel.Tag = (ETagType)MyConvert.ToInt(value); break;
                        case CTag.LocalStatus: aTargetModel.LocalStatus = value == DBNull.Value ? null : Convert.ToString(value); break;
                        case CTag.RepeatStatus: aTargetModel.RepeatStatus = MyConvert.ToInt(value); break;
                        case CTag.GroupUUID: aTargetModel.GroupUUID = MyConvert.ToLong(value); break;
                        case CTag.PlanUUID: aTargetModel.PlanUUID = MyConvert.ToLong(value); break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
    }
}
