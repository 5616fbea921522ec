/*
 * Exports the selected link records as tab-separated text, one line per record. The constructor
 * fixes the key, selection, selection type and a connection; ExportToBatch builds the column list,
 * queries the selected UUIDs chunk by chunk, turns each row into a model and then into cell
 * strings through Links_GetText, and reports progress per row. It returns false on cancellation,
 * an unfinished chunk or any exception, otherwise true with the accumulated text.
 */
using App.Logging;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Common.StringCache;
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
    public class LinksExportBatch
    {
        TaskCommand _Comm;
        DBKey _DBKey;

        List<Int64> _SelectedUuid;
        Domain.CommEnum.EBatchEditSelectType _BatchEditSelectType;

        ExportHelper _ExportHelper;

        /// <summary>
        /// Every cell string passes through GetReference before it is added to a row.
        /// </summary>
        StringReference _StringReference;
        private DbConnection _Conn;

        public LinksExportBatch(TaskCommand aComm, DBKey aKey,
            List<Int64> aSelectedUuid, Domain.CommEnum.EBatchEditSelectType aBatchEditSelectType)
        {
            _ExportHelper = new ExportHelper();
            _DBKey = aKey;
            _BatchEditSelectType = aBatchEditSelectType;
            _Comm = aComm;
            _SelectedUuid = aSelectedUuid;

            // The connection is fetched once per exporter, and every chunk of ExportToBatch
            // queries through it.
            _Conn = DalFactory.DBManager.DBConn.GetConn(aKey);

            _StringReference = new StringReference();
        }

        /// <summary>
        /// oBatchText starts empty and is refreshed after each fully read chunk, so a false return
        /// may still leave rows of earlier chunks in it.
        /// </summary>
        public bool ExportToBatch(out string oBatchText)
        {
            oBatchText = "";
            try
            {
                if (_Comm.IsCancel)
                    return false;

                // The total is the number of selected UUIDs while the current count grows by one
                // per row read, so the reported ratio matches only when each UUID yields one row.
                int _TaskTotalCount = _SelectedUuid.Count;
                int _TaskCurrentCount = 0;

                StringBuilder _ExportSB = new StringBuilder();

                // This order is the cell order of every output line: for Contain the two name
                // columns come first, then ExportColumnConfig.Links_Batch. With Contain and three
                // batch columns, each line has five cells and four tabs.
                var LinksColumn = new List<string>();
                if (_BatchEditSelectType == Domain.CommEnum.EBatchEditSelectType.Contain)
                {
                    LinksColumn.Add("模板名称");
                    LinksColumn.Add("单位名称");
                }

                LinksColumn.AddRange(ExportColumnConfig.Links_Batch);

                if (_Comm.IsCancel)
                    return false;

                // UUID and ID are always selected for the model; the two name columns stay out of
                // this list and are read by name from the reader instead.
                var _LinksSelectColumn = new List<SqlColumn>();
                _LinksSelectColumn.Add(new SqlColumn() { ColumnName = "UUID", TableName = JW_Links.TableName });
                _LinksSelectColumn.Add(new SqlColumn() { ColumnName = "ID", TableName = JW_Links.TableName });
                foreach (var item in LinksColumn)
                {
                    if (item == "模板名称" || item == "单位名称")
                        continue;

                    _LinksSelectColumn.Add(new SqlColumn() { ColumnName = item, TableName = JW_Links.TableName });
                }

                // Each chunk that TaskSplitHelper yields from the selection gets its own OR
                // condition on UUID and its own query; if no chunk is yielded, the method returns
                // true with empty text.
                foreach (var item in TaskSplitHelper<long>.SplitCollectionsByPer(_SelectedUuid, EditorConfig.TaskCount))
                {
                    try
                    {
                        var _Wheres = new List<SqlWhere>();
                        //2018.11.26 最新方案 直接批显示指定的的uuid

                        var tWhere = DalFactory.EditorDB.Links.GetWhereContain(ESqlConnectionSign.OR, "UUID", item);

                        _Wheres.Add(tWhere);

                        //多数据库文件 查询
                        // GetDataReader only logs a failing query or row, so a chunk whose reader
                        // did not run to its end makes the method return false.
                        bool _ChunkRead = false;
                        BLinks.GetDataReader(DalFactory.EditorDB.Links.GetSelectUnionCommand(_Conn, _Wheres, null, null, _LinksSelectColumn.ToArray()), (_Reader) =>
                        {
                            while (_Reader.Read())
                            {
                                // Cancelling mid-chunk leaves the reader before its end, so the
                                // method returns false.
                                if (_Comm.IsCancel)
                                    return;

                                var _EXE = new MLinks();

                                BLinks.ReaderToModel(_Reader, _EXE, _LinksSelectColumn.ToArray());

                                #region 批量修改 用到的信息

                                // Only Contain fills the name fields, matching the two leading
                                // columns.
                                if (_BatchEditSelectType == Domain.CommEnum.EBatchEditSelectType.Contain)
                                {
                                    _EXE.PName = _Reader["模板名称"].ToString();
                                    _EXE.GName = _Reader["单位名称"].ToString();
                                }

                                #endregion

                                // If the model cannot be turned into text this is null, and
                                // reading its Count throws, which makes the method return false.
                                var _Ary = Links_GetText(_EXE, LinksColumn);

                                // Cells are joined by a tab with none after the last, and
                                // AppendLine then ends the row.
                                for (int j = 0; j < _Ary.Count; j++)
                                {
                                    _ExportSB.Append(_Ary[j]);
                                    if (j != _Ary.Count - 1)
                                        _ExportSB.Append("	");
                                }

                                _ExportSB.AppendLine();

                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                _Comm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                            }
                            _ChunkRead = true;
                        });
                        if (!_ChunkRead)
                            return false;
                        // The whole builder is copied out after each chunk, so the text holds
                        // every row read so far.
                        oBatchText = _ExportSB.ToString();
                    }
                    catch (Exception ex)
                    {
                        LogContext.GetLogger().Print.Error(ex);
                        return false;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Returns one string per entry of aColumns, in that order, each from
        /// ExportHelper.Links_GetText for the key, model and column name.
        /// </summary>
        List<string> Links_GetText(MLinks aModel, List<String> aColumns)
        {
            try
            {
                if (aModel == null)
                    return null;

                var _Ary = new List<String>();
                foreach (var item in aColumns)
                {
                    _Ary.Add(_StringReference.GetReference(_ExportHelper.Links_GetText(_DBKey, aModel, item)));
                }

                return _Ary;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
    }
}
