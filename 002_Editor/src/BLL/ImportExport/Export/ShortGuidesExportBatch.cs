/*
 * Exports the short-guide rows whose UUIDs were selected as one text block, with one line per row
 * and its values joined by the export separator. The constructor stores the task command, database
 * key, UUID list and select type, and gets a connection for the key. ExportToBatch builds the list
 * of exported columns and the list of queried columns, splits the UUIDs into chunks, and queries
 * each chunk. It formats every row through _GetShortGuidesValueWithColumn. Progress is reported
 * for each row, and a cancel or any failure makes the export return false.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.Common;
using System.Data.SQLite;
using Editor.Domain.Common;
using Editor.Domain.Common.StringCache;
using Editor.Domain.EditorDB;
using Editor.Domain.CommEnum;
using Pro.Common;
using Editor.Domain.Config;
using log4net;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;
using Editor.BLL.Factory;
using Editor.BLL.EditorDB;
using App.Logging;
namespace Editor.BLL.ImportExport.Export
{
    /// <summary>
    /// 批量短标题导出
    /// </summary>
    public class ShortGuidesExportBatch
    {
        /// <summary>
        /// Checked for IsCancel before the work starts, for each row and after each batch, and also
        /// receives the progress reports.
        /// </summary>
        TaskCommand aTaskCommand;
        DBKey _DBKey;
        List<long> _SelectedUuid;
        EBatchEditSelectType _BatchEditSelectType;//导出类型
        ExportHelper _ExportHelper;
        StringReference _StringReference;
        /// <summary>
        /// Obtained once in the constructor and reused for every batch query; this class never
        /// closes it.
        /// </summary>
        DbConnection _DBConnection;
        public ShortGuidesExportBatch(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, EBatchEditSelectType aBatchEditSelectType)
        {
            _ExportHelper = new ExportHelper();
            this._DBKey = aKey;
            this._BatchEditSelectType = aBatchEditSelectType;
            this.aTaskCommand = aComm;
            this._SelectedUuid = aSelectedUuid;
            this._DBConnection = DalFactory.DBManager.DBConn.GetConn(aKey);
            _StringReference = new StringReference();
        }

        /// <summary>
        /// Returns true when oBatchText holds all formatted lines. On a cancel or a failure it
        /// returns false, and oBatchText keeps whatever was assigned after the last completed
        /// batch, or an empty string.
        /// </summary>
        public bool ExportToBatch(out string oBatchText)
        {
            oBatchText = "";
            try
            {
                if (aTaskCommand.IsCancel)
                    return false;
                //根据任务数进行分割任务
                int _TaskTotalCount = _SelectedUuid.Count;
                int _TaskCurrentCount = 0;
                StringBuilder _ExportSB = new StringBuilder();
                //列
                List<string> ShortGuidesColumn = new List<string>();
                // For Select, the project name and game name lead each line, ahead of the
                // configured columns; any other type writes only the
                // ExportColumnConfig.ShortGuides_Batch columns.
                if (_BatchEditSelectType == EBatchEditSelectType.Select)//按项目类型选择
                {
                    ShortGuidesColumn.Add("PName");//项目名
                    ShortGuidesColumn.Add("GName");//游戏名
                }
                ShortGuidesColumn.AddRange(ExportColumnConfig.ShortGuides_Batch);
                if (aTaskCommand.IsCancel)
                    return false;
                //查询列
                List<SqlColumn> _ShortGuidesSelectColumn = new List<SqlColumn>();
                // UUID is always selected because each batch is filtered on it, even when it
                // is not an exported column.
                _ShortGuidesSelectColumn.Add(new SqlColumn() { ColumnName = "UUID", TableName = JW_ShortGuides.TableName });
                _ShortGuidesSelectColumn.Add(new SqlColumn() { ColumnName = "UUID", TableName = JW_ShortGuides.TableName });
                foreach (var item in ShortGuidesColumn)//项目名、游戏名属于其他表，不需要查询
                {
                    // These two columns are not in the short-guide table, so they are read by name
                    // from the reader after ReaderToModel instead of being queried as table
                    // columns.
                    if (item == "PName" || item == "GName") continue;
                    _ShortGuidesSelectColumn.Add(new SqlColumn() { ColumnName = item, TableName = JW_ShortGuides.TableName });
                }
                //根据任务数进行分割任务
                int TaskCount = EditorConfig.TaskCount;
                // Each chunk becomes its own query filtered on its UUIDs, and all chunks append to
                // the same StringBuilder and the same progress counter.
                List<List<long>> _TaskSplit_ShortGuides = TaskSplitHelper<long>.SplitCollectionsByPer(_SelectedUuid, TaskCount);
                foreach (List<long> aSplitSelectUuid in _TaskSplit_ShortGuides)
                {
                    try
                    {
                        List<SqlWhere> aSqlWhere = new List<SqlWhere>();
                        SqlWhere _Where = DalFactory.EditorDB.ShortGuides.GetWhereContain(ESqlConnectionSign.And, "UUID", aSplitSelectUuid);
                        aSqlWhere.Add(_Where);
                        // A cancel inside this callback only leaves the current batch's read loop.
                        // The cancel is checked again after the read, and the export then returns false.
                        // GetDataReader only logs a failing query or row, so a batch whose reader
                        // did not run to its end also makes the export return false.
                        bool _BatchRead = false;
                        BShortGuides.GetDataReader(DalFactory.EditorDB.ShortGuides.GetSelectUnionCommand(_DBConnection, aSqlWhere, null, null, _ShortGuidesSelectColumn.ToArray()), _Reader =>
                        {
                            while (_Reader.Read())
                            {
                                if (aTaskCommand.IsCancel)
                                    return;
                                MShortGuides _Model = new MShortGuides();
                                // ReaderToModel fills only the queried short-guide columns; PName
                                // and GName are copied afterwards because they are not in that
                                // column array.
                                BShortGuides.ReaderToModel(_Reader, _Model, _ShortGuidesSelectColumn.ToArray());
                                if (_BatchEditSelectType == EBatchEditSelectType.Select)
                                {
                                    _Model.PName = _Reader["PName"].ToString();
                                    _Model.GName = _Reader["GName"].ToString();
                                }

                                // If this returns null, the loop below throws. GetDataReader
                                // then logs it and the export returns false.
                                List<string> _TextValue = _GetShortGuidesValueWithColumn(_Model, ShortGuidesColumn);
                                // No separator follows the last value, so three values produce two
                                // separators and then a line break.
                                for (int i = 0; i < _TextValue.Count; i++)
                                {
                                    _ExportSB.Append(_TextValue[i]);
                                    if (i != _TextValue.Count - 1)
                                        _ExportSB.Append(Pro.Common.Class.ConstanceField.EXPORT_SEPARATOR);
                                }
                                _ExportSB.AppendLine();

                                //任务进度
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                aTaskCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                            }
                            _BatchRead = true;
                        });
                        if (aTaskCommand.IsCancel || !_BatchRead)
                            return false;
                        //记录导出对象
                        oBatchText = _ExportSB.ToString();
                    }
                    catch (Exception ex)
                    {
                        LogContext.GetLogger().Print.Error(ex);
                        return false;
                    }
                }
                // Reached only when every chunk was read to its end without a cancel.
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 根据选择的列进行导出
        /// </summary>
        /// <param name="aModel"></param>
        /// <param name="aSelectedColumn"></param>
        /// <returns></returns>
        List<string> _GetShortGuidesValueWithColumn(MShortGuides aModel, List<string> aSelectedColumn)
        {
            try
            {
                if (aModel == null)
                    return null;
                // Holds one value per requested column in the same order, so the caller's join
                // order matches the column order.
                List<string> _ValueList = new List<string>();
                foreach (var item in aSelectedColumn)
                {
                    // ShortGuides_GetText turns each column name, PName and GName included, into
                    // its text for this model; the result passes through _StringReference before
                    // it is stored.
                    _ValueList.Add(_StringReference.GetReference(this._ExportHelper.ShortGuides_GetText(_DBKey, aModel, item)));
                }
                return _ValueList;
            }
            catch (Exception ex)
            {
                // Any exception while formatting a row is logged here and becomes a null result
                // instead of propagating.
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
    }
}
