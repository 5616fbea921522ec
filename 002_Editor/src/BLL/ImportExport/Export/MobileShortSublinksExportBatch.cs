/*
 * Exports mobile short sublink rows for a list of account ids as plain text, one line per row with
 * cell values joined by " | ". The constructor binds the exporter to one database key and opens
 * its connection. ExportToBatch builds the column list, splits the ids into chunks and queries
 * each chunk through that connection. Each row read is turned into a model, and _ExportBatchText
 * turns that model into one text cell per column. Progress is reported to the task command as rows
 * are written, and the command's cancel flag is checked before each step and each row.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Text;
using Pro.Common;
using Editor.DalSQLite;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;
using Editor.Domain.Config;
using Editor.Domain.Common;
using Editor.Domain.Common.StringCache;
using Editor.Domain.CommEnum;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using App.Logging;

namespace Editor.BLL.ImportExport.Export
{
    /// <summary>
    /// Each instance is tied to one DBKey, one id list and one selection mode, and its string pool
    /// lives as long as the instance does.
    /// </summary>
    public class MobileShortSublinksExportBatch
    {
        private TaskCommand pTaskCommand;   // 任务管理（控制台管理）
        private DBKey pDBKey;               // 当前库
        /// <summary>
        /// Despite the name, these are long ids matched against the Uuid column, and their count is
        /// the progress total.
        /// </summary>
        private List<long> pListAccountName;   // 选择项的账户
        private EBatchEditSelectType pBatchEditSelectType;  // 全账户或者选中账户批量修改时使用
        private ExportHelper pExportHelper;
        private StringReference pStringReference;   // 字符串常量池

        /// <summary>
        /// Fetched once in the constructor for pDBKey and reused by every chunk's query.
        /// </summary>
        private DbConnection pDbConnection;     // 连接


        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="_Comm">任务管理</param>
        /// <param name="_Key">当前库</param>
        /// <param name="_SelectedUuid">选择项的账户</param>
        public MobileShortSublinksExportBatch(TaskCommand _Comm, DBKey _Key, List<long> _SelectedUuid, EBatchEditSelectType _BatchEditSelectType)
        {
            pExportHelper = new ExportHelper();
            this.pDBKey = _Key;
            this.pBatchEditSelectType = _BatchEditSelectType;
            this.pTaskCommand = _Comm;
            this.pListAccountName = _SelectedUuid;
            this.pDbConnection = DalFactory.DBManager.DBConn.GetConn(_Key);
            this.pStringReference = new StringReference();
        }

        /// <summary>
        /// 构建批量数据
        /// </summary>
        /// <param name="oBatchText"></param>
        /// <returns></returns>
        public bool ExportToBatch(out string oBatchText)
        {
            // Set before anything else, so an early cancel or failure leaves the caller with an
            // empty string rather than an unassigned value.
            oBatchText = "";
            try
            {
                // A cancelled task returns false here before any query runs.
                if (this.pTaskCommand.IsCancel) return false;

                //----------------------------------------------------------------------
                int _TaskTotalCount = this.pListAccountName.Count;                  //  [处理进度 - 总数]
                int _TaskCurrentCount = 0;                                                            //  [处理进度 - 当前]
                StringBuilder _ExportSB = new StringBuilder();

                // 创建批量的列
                List<string> MobileShortSublinksColumn = new List<string>();

                // 选中导出:自动导出产品名和组名
                if (pBatchEditSelectType == EBatchEditSelectType.Select)
                {
                    // In Select mode the first two cells of every line are product name and group
                    // name, ahead of the configured batch columns.
                    MobileShortSublinksColumn.Add("PName");
                    MobileShortSublinksColumn.Add("GName");

                }
                // The configured column order is the order of cells in every output line.
                MobileShortSublinksColumn.AddRange(ExportColumnConfig.MobileShortSublinks_Batch);

                if (this.pTaskCommand.IsCancel) return false;

                List<SqlColumn> _MobileShortSublinksSelectColumn = new List<SqlColumn>();
                // Two key columns are placed ahead of the exported ones in the select list, which
                // is also the list passed to ReaderToModel.
                _MobileShortSublinksSelectColumn.Add(new SqlColumn() { ColumnName = "Uuid", TableName = JW_MobileShortSublinks.TableName });
                _MobileShortSublinksSelectColumn.Add(new SqlColumn() { ColumnName = "UUID", TableName = JW_MobileShortSublinks.TableName });
                foreach (string _Column in MobileShortSublinksColumn)
                {
                    // PName and GName are left out of the select list; in Select mode they are
                    // read from the reader by name instead.
                    if (_Column == "PName" || _Column == "GName")
                    {
                        continue;
                    }
                    _MobileShortSublinksSelectColumn.Add(new SqlColumn() { ColumnName = _Column, TableName = JW_MobileShortSublinks.TableName });
                }

                // ----------------------------------------------------------------------
                List<List<long>> _SourceColletionsAccountName = TaskSplitHelper<long>.SplitCollectionsByPer(this.pListAccountName, EditorConfig.TaskCount);
                // Every chunk is queried separately, but all rows go into the same StringBuilder,
                // so the text grows across chunks in chunk order.
                foreach (List<long> _EveryTaskAccountName in _SourceColletionsAccountName)
                {
                    try
                    {
                        List<SqlWhere> _SqlWhereCollections = new List<SqlWhere>();
                        // Limits the query to rows whose Uuid is one of this chunk's ids.
                        SqlWhere _AccountWhereJwUuid = DalFactory.EditorDB.MobileShortSublinks.GetWhereContain(ESqlConnectionSign.And, "Uuid", _EveryTaskAccountName);
                        _SqlWhereCollections.Add(_AccountWhereJwUuid);
                        // ----------------------------------------------------------------------
                        // 所有数据可以直接导出
                        // GetDataReader only logs a failing query or row, so a chunk whose reader
                        // did not run to its end makes the method return false.
                        bool _ChunkRead = false;
                        // The reader is only valid inside this callback, so all row handling and
                        // text building happen here.
                        BMobileShortSublinks.GetDataReader(DalFactory.EditorDB.MobileShortSublinks.GetSelectUnionCommand(pDbConnection, _SqlWhereCollections, null, null, _MobileShortSublinksSelectColumn.ToArray()),
                            (_Reader) =>
                            {
                                while (_Reader.Read())
                                {
                                    // Returning here ends this chunk's reader callback before its
                                    // end, so the method returns false.
                                    if (this.pTaskCommand.IsCancel) return;
                                    MMobileShortSublinks _Model = new MMobileShortSublinks();
                                    // Fills the model from the same column array used to build the
                                    // SELECT, so the two must stay in step.
                                    BMobileShortSublinks.ReaderToModel(_Reader, _Model, _MobileShortSublinksSelectColumn.ToArray());

                                    if (pBatchEditSelectType == EBatchEditSelectType.Select)
                                    {
                                        // Overwrites anything ReaderToModel set for these two
                                        // fields with the reader's PName and GName values.
                                        _Model.PName = _Reader["PName"].ToString();
                                        _Model.GName = _Reader["GName"].ToString();
                                    }
                                    // ----------------------------------------------------------------------
                                    // 使用缓存机制
                                    List<string> _TxtList = _ExportBatchText(_Model, MobileShortSublinksColumn);

                                    // Separators go only between cells, so columns A, B and C with
                                    // values a, b and c give the line "a | b | c".
                                    for (int loop = 0; loop < _TxtList.Count; loop++)
                                    {
                                        _ExportSB.Append(_TxtList[loop]);


                                        if (loop != _TxtList.Count - 1)
                                        {
                                            _ExportSB.Append(" | ");
                                        }
                                    }
                                    _ExportSB.AppendLine();


                                    // The current count goes up once per row written, while the
                                    // total is the number of selected ids, not the number of rows.
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    this.pTaskCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);    // 在线动态反馈
                                }
                                _ChunkRead = true;
                            });
                        if (!_ChunkRead) return false;

                        // 输出批量内容
                        oBatchText = _ExportSB.ToString();
                        // ----------------------------------------------------------------------
                    }
                    catch (Exception ex)
                    {
                        // A failing chunk returns false, yet oBatchText still holds the text of
                        // every chunk that completed before it.
                        LogContext.GetLogger().Print.Error(ex);
                        return false;
                    }
                }
                // ----------------------------------------------------------------------
                return true;
            }
            catch (Exception ex)
            {
                // Catches failures outside the chunk loop, such as building columns or splitting
                // the ids.
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 构建批量的内容
        /// </summary>
        /// <param name="pModel">要构建的数据</param>
        private List<string> _ExportBatchText(MMobileShortSublinks pModel, List<string> pColumns)
        {
            try
            {
                // A null model gives a null list rather than an empty one.
                if (pModel == null) return null;
                // ----------------------------------------------------------------------
                List<string> _BatchText = new List<string>();

                // One cell is made for each column in pColumns order, so a row's cell count
                // matches the column list, PName and GName included in Select mode.
                foreach (string _Column in pColumns)
                {
                    // 使用缓存机制
                    _BatchText.Add(pStringReference.GetReference(this.pExportHelper.MobileShortSublinks_GetText(pDBKey, pModel, _Column)));
                }
                // ----------------------------------------------------------------------
                return _BatchText;
            }
            catch (Exception ex)
            {
                // Any failure formatting a cell drops the whole row's list and returns null.
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

    }
}
