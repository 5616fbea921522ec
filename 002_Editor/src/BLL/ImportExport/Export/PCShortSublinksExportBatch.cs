/*
 * Exports the selected PCShortSublinks rows as tab-separated text for batch editing. The
 * constructor stores the cancel and progress command, the database key, the UUIDs and the select
 * type, and gets the connection that every later query uses. ExportToBatch builds the output
 * column list and queries the rows chunk by chunk through that connection. PCShortSublinksAssembly
 * turns each row into one text per column, and ExportToBatch writes them as one tab-joined line
 * per row. Cancellation, a read that does not reach its end or any exception makes it return
 * false.
 */
using CsvHelper;
using CsvHelper.Configuration.Attributes;
using App.Logging;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Common.StringCache;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Prilarix.Common;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;

namespace Editor.BLL.ImportExport.Export
{
    public class PCShortSublinksExportBatch
    {
        /// <summary>
        /// 取消
        /// </summary>
        private TaskCommand mCancelComm;

        /// <summary>
        /// The database key is used both to get the connection and to look up each cell's text in
        /// the export helper.
        /// </summary>
        private DBKey mDBKey;

        /// <summary>
        /// The UUIDs to export; their count is the progress total that is reported after every row.
        /// </summary>
        private List<long> mSelectedUuid;

        /// <summary>
        /// With Select, the output starts with PName and GName, which are read by name from the
        /// reader rather than selected as table columns.
        /// </summary>
        private EBatchEditSelectType mBatchEditSelectType;

        private ExportHelper mExportHelper;

        private StringReference mStringPool;

        /// <summary>
        /// Fetched once in the constructor and reused for every chunk's query.
        /// </summary>
        private DbConnection mConn = null;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PCShortSublinksExportBatch(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, EBatchEditSelectType aBatchEditSelectType)
        {
            mExportHelper = new ExportHelper();
            mDBKey = aKey;
            mBatchEditSelectType = aBatchEditSelectType;
            mCancelComm = aComm;
            mSelectedUuid = aSelectedUuid;
            mConn = DalFactory.DBManager.DBConn.GetConn(aKey);
            mStringPool = new StringReference();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ExportToBatch(out string oBatchText)
        {
            // This stays empty if the method stops before the first chunk finishes. After each
            // finished chunk it holds all the text built so far, so a later false return can leave
            // the earlier chunks' text in it.
            oBatchText = "";
            try
            {
                if (mCancelComm.IsCancel) { return false; }
                int _TaskTotalCount = mSelectedUuid.Count;
                int _TaskCurrentCount = 0;

                var _ExportSB = new StringBuilder();

                #region 准备数据

                // This sets the output column order. For Select, PName and GName come first, then
                // the configured batch columns. Example: configured columns A and B with Select
                // give PName, GName, A, B, so each line reads p, g, a, b separated by tabs.
                List<string> PCShortSublinksColumn = new List<string>();
                if (mBatchEditSelectType == EBatchEditSelectType.Select)
                {
                    PCShortSublinksColumn.Add("PName");
                    PCShortSublinksColumn.Add("GName");
                }

                PCShortSublinksColumn.AddRange(ExportColumnConfig.PCShortSublinks_Batch);


                if (mCancelComm.IsCancel) { return false; }

                List<SqlColumn> _PCShortSublinksSelectColumn = new List<SqlColumn>();
                _PCShortSublinksSelectColumn.Add(new SqlColumn() { ColumnName = "UUID", TableName = JW_PCShortSublinks.TableName });

                _PCShortSublinksSelectColumn.Add(new SqlColumn() { ColumnName = "UUID", TableName = JW_PCShortSublinks.TableName });
                foreach (string aField in PCShortSublinksColumn)
                {
                    // PName and GName are not added as table columns; for Select they are read by
                    // name from the reader below.
                    if (aField == "PName" || aField == "GName") { continue; }
                    _PCShortSublinksSelectColumn.Add(new SqlColumn() { ColumnName = aField, TableName = JW_PCShortSublinks.TableName });
                }


                // Splits the UUIDs into chunks sized by EditorConfig.TaskCount. Each chunk becomes
                // one query filtered on UUID containment.
                List<List<long>> _PCShortSublinksSplitList = TaskSplitHelper<long>.SplitCollectionsByPer(mSelectedUuid, EditorConfig.TaskCount);
                foreach (List<long> _PCShortSublinksUUIDSplit in _PCShortSublinksSplitList)
                {
                    try
                    {
                        List<SqlWhere> _PCShortSublinksSelectWhere = new List<SqlWhere>();
                        SqlWhere _PCShortSublinksWhereContain = DalFactory.EditorDB.PCShortSublinks.GetWhereContain(ESqlConnectionSign.And, "UUID", _PCShortSublinksUUIDSplit);
                        _PCShortSublinksSelectWhere.Add(_PCShortSublinksWhereContain);

                        var xReader = DalFactory.EditorDB.PCShortSublinks.GetSelectUnionCommand(mConn, _PCShortSublinksSelectWhere, null, null, _PCShortSublinksSelectColumn.ToArray());
                        // GetDataReader only logs a failing query or row, so a chunk whose reader
                        // did not run to its end makes the method return false.
                        bool _ChunkRead = false;
                        BPCShortSublinks.GetDataReader(xReader, _Reader =>
                        {
                            while (_Reader.Read())
                            {
                                // Returning here leaves this chunk's read loop before its end, so
                                // the method returns false.
                                if (mCancelComm.IsCancel) { return; }
                                var _aPCShortSublinksModelNew = new MPCShortSublinks();
                                // Fills the new model only from the columns in the select list.
                                BPCShortSublinks.ReaderToModel(_Reader, _aPCShortSublinksModelNew, _PCShortSublinksSelectColumn.ToArray());
                                if (mBatchEditSelectType == EBatchEditSelectType.Select)
                                {
                                    _aPCShortSublinksModelNew.PName = _Reader["PName"].ToString();
                                    _aPCShortSublinksModelNew.GName = _Reader["GName"].ToString();
                                }

                                // Returns one string for each entry of PCShortSublinksColumn, in
                                // the same order. A null result throws on Count, and the chunk's
                                // catch then returns false.
                                var _Rows = PCShortSublinksAssembly(_aPCShortSublinksModelNew, PCShortSublinksColumn);
                                for (int j = 0; j < _Rows.Count; j++)
                                {
                                    _ExportSB.Append(_Rows[j]);
                                    // Tabs go between cells only, never after the last cell.
                                    if (j != _Rows.Count - 1)
                                    {
                                        _ExportSB.Append("	");
                                    }
                                }

                                _ExportSB.AppendLine();

                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                // Progress counts rows read against the number of selected UUIDs.
                                mCancelComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                            }
                            _ChunkRead = true;
                        });
                        if (!_ChunkRead) { return false; }
                        oBatchText = _ExportSB.ToString();
                    }
                    catch (Exception ex)
                    {
                        // A failing chunk is logged and the method returns false.
                        LogContext.GetLogger().Print.Error(ex);
                        return false;
                    }
                }

                // Reached only when every chunk's reader ran to its end.
                return true;
                #endregion
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<string> PCShortSublinksAssembly(MPCShortSublinks aPCShortSublinksModel, List<string> aRowsAndCols)
        {
            try
            {
                // A null model gives null, and the caller then fails on this row.
                if (aPCShortSublinksModel == null) return null;
                List<string> _PCShortSublinksValues = new List<string>();
                foreach (string aField in aRowsAndCols)
                {
                    // Each cell's text comes from the export helper for this database key and
                    // field, then passes through the string pool.
                    _PCShortSublinksValues.Add(mStringPool.GetReference(mExportHelper.PCShortSublinks_GetText(mDBKey, aPCShortSublinksModel, aField)));
                }
                return _PCShortSublinksValues;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                // The error is logged and null is returned, which ends the export with false.
                return null;
            }
        }
    }
}
