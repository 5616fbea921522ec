/*
 * Exports the selected list entries as delimited text. The constructor stores the task, database
 * key, UUIDs and select mode and gets a connection for the key. ExportToBatch then queries the
 * entries chunk by chunk over that connection and writes one line per row. The fields on each line
 * follow the column order built at the start, with values produced by List_GetColumnValue through
 * ExportHelper and StringReference. Cancellation is checked before the query and on every row,
 * progress is reported per row, and a cancel or failure makes the method return false.
 */
using App.Logging;
using CsvHelper;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.Common.StringCache;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Text;

namespace Editor.BLL.ImportExport.Export
{
    /// <summary>
    /// 词条批量导出
    /// </summary>
    public class ListsExportBatch
    {
        /// <summary>
        /// Supplies the cancel flag polled during the export and receives the per-row progress
        /// reports.
        /// </summary>
        private TaskCommand _TaskCommand;

        /// <summary>
        /// Used to get the connection and passed to ExportHelper for every cell.
        /// </summary>
        private DBKey _DBKey;
        /// <summary>
        /// 选择词条的UUID
        /// </summary>
        private List<Int64> _SelectedUuid;

        /// <summary>
        /// In Contain mode, PName and GName become the first two output columns and are read from
        /// the reader by column name.
        /// </summary>
        private EBatchEditSelectType _BatchEditSelectType;

        private ExportHelper _ExportHelper;

        /// <summary>
        /// 字符文字的引用
        /// </summary>
        private StringReference _StringReference;

        /// <summary>
        /// 数据库连接
        /// </summary>
        private DbConnection _DbConnection;

        /// <summary>
        /// The connection is fetched once here and reused for every chunk query.
        /// </summary>
        public ListsExportBatch(TaskCommand aComm, DBKey aKey, List<Int64> aSelectedUuid, EBatchEditSelectType aBatchEditSelectType)
        {
            this._ExportHelper = new ExportHelper();
            this._DBKey = aKey;
            this._BatchEditSelectType = aBatchEditSelectType;
            this._TaskCommand = aComm;
            this._SelectedUuid = aSelectedUuid;

            this._DbConnection = DalFactory.DBManager.DBConn.GetConn(aKey);
            this._StringReference = new StringReference();
        }

        public bool ExportToBatch(out string oBatchText)
        {
            oBatchText = "";

            try
            {
                if (this._TaskCommand.IsCancel) { return false; }

                var _TaskTotalCount = _SelectedUuid.Count;
                var _TaskCurrentCount = 0;

                var _ExportSB = new StringBuilder();

                // Output column order is PName and GName (Contain mode only), then the configured
                // Lists_Batch columns, and every line uses this order.
                List<string> _ListsColumn = new List<string>();
                if (_BatchEditSelectType == EBatchEditSelectType.Contain)
                {
                    _ListsColumn.Add(nameof(MLists.PName));
                    _ListsColumn.Add(nameof(MLists.GName));
                }
                _ListsColumn.AddRange(ExportColumnConfig.Lists_Batch);

                if (this._TaskCommand.IsCancel) { return false; }

                var _ListsSelectColumn = new List<SqlColumn>();
                // UUID and ID are always selected, whatever the configuration says, so each row
                // can be mapped back to its entry.
                _ListsSelectColumn.Add(new SqlColumn() { ColumnName = "UUID", TableName = JW_Lists.TableName });
                _ListsSelectColumn.Add(new SqlColumn() { ColumnName = "ID", TableName = JW_Lists.TableName });
                foreach (var item in _ListsColumn)
                {
                    // PName and GName are left out of the select list given to ReaderToModel
                    // because they are copied from the reader by name further down.
                    if (item == nameof(MLists.PName) || item == nameof(MLists.GName)) { continue; }
                    _ListsSelectColumn.Add(new SqlColumn() { ColumnName = item, TableName = JW_Lists.TableName });
                }

                // Each chunk of selected UUIDs becomes one UUID containment filter, and all chunks
                // append to the same builder.
                foreach (var oneTask in TaskSplitHelper<Int64>.SplitCollectionsByPer(_SelectedUuid, EditorConfig.TaskCount))
                {
                    try
                    {
                        List<SqlWhere> _WhereList = new List<SqlWhere>();
                        SqlWhere _SqlWhere = DalFactory.EditorDB.Lists.GetWhereContain(ESqlConnectionSign.And, "UUID", oneTask);
                        _WhereList.Add(_SqlWhere);

                        // GetDataReader only logs a failing query or row, so a chunk whose reader
                        // did not run to its end makes the method return false.
                        bool _ChunkRead = false;
                        BLists.GetDataReader(DalFactory.EditorDB.Lists.GetSelectUnionCommand(_DbConnection, _WhereList, null, null, _ListsSelectColumn.ToArray()), (_Reader) =>
                        {
                            while (_Reader.Read())
                            {
                                // This return leaves the reader callback before its end, so the
                                // method returns false after it.
                                if (this._TaskCommand.IsCancel) { return; }
                                var _MLists = new MLists();
                                BLists.ReaderToModel(_Reader, _MLists, _ListsSelectColumn.ToArray());

                                if (_BatchEditSelectType == EBatchEditSelectType.Contain)
                                {
                                    _MLists.PName = _Reader["PName"].ToString();
                                    _MLists.GName = _Reader["GName"].ToString();
                                }

                                // Values come back in _ListsColumn order, so in Contain mode with
                                // configured columns A and B a line reads PName, GName, A, B.
                                var _TempColumnValue = this.List_GetColumnValue(_MLists, _ListsColumn);
                                for (int _TempInt = 0; _TempInt < _TempColumnValue.Count; _TempInt++)
                                {
                                    _ExportSB.Append(_TempColumnValue[_TempInt]);
                                    if (_TempInt != _TempColumnValue.Count - 1)
                                    {
                                        // The separator goes only between fields, so N columns
                                        // give N-1 separators per line.
                                        _ExportSB.Append("||#%$&//#|||@@!~");
                                    }
                                }
                                _ExportSB.AppendLine();

                                // The counter runs across all chunks, so with 250 selected UUIDs
                                // the 40th row written reports 40 of 250.
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                //做进度反馈
                                this._TaskCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                            }
                            _ChunkRead = true;
                        });
                        if (!_ChunkRead) { return false; }
                        // The whole builder is reassigned after each chunk, so the text grows
                        // chunk by chunk. If a later chunk fails, the out value still holds the
                        // earlier chunks' lines while the method returns false.
                        oBatchText = _ExportSB.ToString();
                    }
                    catch (Exception exception)
                    {
                        LogContext.GetLogger().Print.Error(exception);
                        return false;
                    }
                }

                // This point is reached only when every chunk read to its end. With no chunks, the
                // out value stays the empty string set at the start.
                return true;
            }
            catch (Exception exception)
            {
                LogContext.GetLogger().Print.Error(exception);
                return false;
            }

        }

        /// <summary>
        /// 根据选择的列，获取列值，用于导出
        /// </summary>
        /// <param name="c"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        private List<string> List_GetColumnValue(MLists c, List<string> aColumns)
        {
            try
            {
                // A null model yields null rather than an empty list.
                if (c == null) { return null; }

                var _TempStringList = new List<string>();

                foreach (var item in aColumns)
                {
                    // Each column's text is resolved by ExportHelper for this database key, then
                    // passed through the instance's StringReference before it is stored.
                    _TempStringList.Add(_StringReference.GetReference(this._ExportHelper.Lists_GetText(_DBKey, c, item)));
                }
                return _TempStringList;
            }
            catch (Exception ex)
            {
                // Errors are logged and reported to the caller as null.
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

    }
}
