/*
 * Builds tab-separated text for a batch export of guide records, one line per record selected by
 * UUID. The constructor stores the task command, database key, UUID list and selection mode, and
 * opens the connection once. ExportToBatch decides the export columns and the select list, then
 * queries the UUIDs in chunks. Each row's reader values go into a guide model, and
 * DataModelToString turns that model into one string per column. The task command is checked for
 * cancellation and receives progress after every row.
 */
using App.Logging;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Common.StringCache;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace Editor.BLL.ImportExport.Export
{
    /// <summary>
    /// 批量解说词导出
    /// </summary>
    public class GuidesExportBatch
    {
        /// <summary>
        /// 任务指令
        /// </summary>
        private TaskCommand _Command;

        /// <summary>
        /// 数据库键值
        /// </summary>
        private DBKey _DBKey;

        /// <summary>
        /// 批量编辑选中的UUID
        /// </summary>
        private List<long> _SelectedUuid;

        /// <summary>
        /// 批量修改选中的记录类型
        /// </summary>
        private EBatchEditSelectType _BatchEditSelectType;

        /// <summary>
        /// Turns one export column of a guide model into text. DataModelToString calls it once per
        /// column.
        /// </summary>
        private ExportHelper ExportHelper = new ExportHelper();

        /// <summary>
        /// Every cell string passes through GetReference. There is one instance per exporter, so it
        /// serves all chunks of one export.
        /// </summary>
        private StringReference StringCache;

        /// <summary>
        /// Fetched once in the constructor from the database key and reused for the select command
        /// of every chunk.
        /// </summary>
        private DbConnection _Conn;

        /// <summary>
        /// 是解说词导出
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aSelectedUuid"></param>
        /// <param name="aBatchEditSelectType"></param>
        public GuidesExportBatch(TaskCommand aComm, DBKey aKey, List<Int64> aSelectedUuid, EBatchEditSelectType aBatchEditSelectType)
        {
            _DBKey = aKey;
            _BatchEditSelectType = aBatchEditSelectType;
            _Command = aComm;
            _SelectedUuid = aSelectedUuid;
            _Conn = Factory.DalFactory.DBManager.DBConn.GetConn(aKey);
            StringCache = new StringReference();
        }

        /// <summary>
        /// 导出
        /// </summary>
        /// <param name="oBatchText">输出文本</param>
        /// <returns></returns>
        public bool ExportToBatch(out string oBatchText)
        {
            // Starts empty, so an early false return, such as a cancel before any chunk, hands
            // back an empty string.
            oBatchText = "";
            try
            {
                if (_Command.IsCancel)
                {
                    return false;
                }

                // The total is the number of selected UUIDs, but the current count only grows per
                // row read. It can stay below the total when a UUID matches no row.
                int _TaskTotalCount = _SelectedUuid.Count;
                int _TaskCurrentCount = 0;
                StringBuilder _ExportSB = new StringBuilder();

                //获取导出列
                List<string> GuidesColumn = new List<string>();
                //添加编号和名称列
                if (_BatchEditSelectType == EBatchEditSelectType.Contain)
                {
                    // In Contain mode every line starts with these two fields. The Guides_Batch
                    // columns follow in their configured order.
                    GuidesColumn.Add("PName");
                    GuidesColumn.Add("GName");
                }
                GuidesColumn.AddRange(ExportColumnConfig.Guides_Batch);


                if (_Command.IsCancel)
                {
                    return false;
                }


                // UUID and ID always lead the select list. The configured columns are appended
                // after them, minus the two name columns, which ReaderToModel does not fill from
                // this list.
                List<SqlColumn> _GuidesSelectColumn = new List<SqlColumn>();
                //添加编号名称列
                _GuidesSelectColumn.Add(new SqlColumn() { ColumnName = "UUID", TableName = JW_Guides.TableName });
                _GuidesSelectColumn.Add(new SqlColumn() { ColumnName = "ID", TableName = JW_Guides.TableName });
                foreach (string str in GuidesColumn)
                {
                    // PName and GName are skipped here and read from the reader by name below. UUID
                    // and ID are already in the select list, so they are not added a second time
                    // through this loop.
                    if (str != "PName" && str != "GName")
                    {
                        _GuidesSelectColumn.Add(new SqlColumn() { ColumnName = str, TableName = JW_Guides.TableName });
                    }
                }

                // 按当前任务数量切分
                foreach (List<long> collItem in TaskSplitHelper<long>.SplitCollectionsByPer(_SelectedUuid, EditorConfig.TaskCount))
                {
                    // Each chunk runs its own query. An exception in any chunk ends the whole
                    // export with false.
                    try
                    {
                        List<SqlWhere> lstWhere = new List<SqlWhere>();
                        // Only rows whose UUID is in the current chunk are read.
                        SqlWhere WhereUUID = Factory.DalFactory.EditorDB.Guides.GetWhereContain(Domain.SQL.Enum.ESqlConnectionSign.And, "UUID", collItem);
                        lstWhere.Add(WhereUUID);

                        // GetDataReader only logs a failing query or row, so a chunk whose reader
                        // did not run to its end makes the method return false.
                        bool _ChunkRead = false;
                        // The select command is built on the shared connection with this chunk's
                        // UUID filter and the full select list. The delegate then walks the
                        // returned reader.
                        EditorDB.BGuides.GetDataReader(
                               Factory.DalFactory.EditorDB.Guides.GetSelectUnionCommand(_Conn
                                   , lstWhere, null, null, _GuidesSelectColumn.ToArray())
                                   , delegate (DbDataReader _Reader)
                                   {
                                      
                                       while (_Reader.Read())
                                       {
                                           // Returning here leaves the delegate before the chunk
                                           // is marked as read, so the export returns false. Rows
                                           // of this chunk already appended stay in the builder
                                           // but never reach oBatchText.
                                           if (this._Command.IsCancel)
                                           {
                                               return;
                                           }

                                           MGuides Model = new MGuides();
                                           EditorDB.BGuides.ReaderToModel(_Reader, Model, _GuidesSelectColumn.ToArray());


                                           // 添加名称
                                           if (_BatchEditSelectType == EBatchEditSelectType.Contain)
                                           {
                                               // The names are read from the reader by column name
                                               // because they are not in the select list passed to
                                               // ReaderToModel.
                                               Model.PName = _Reader["PName"].ToString();
                                               Model.GName = _Reader["GName"].ToString();
                                           }


                                           // The strings come back in GuidesColumn order. For
                                           // example, ["A","B","C"] is written as "A\tB\tC"
                                           // followed by a line break, with no tab after the last
                                           // field.
                                           List<string> ColArray = this.DataModelToString(Model, GuidesColumn);
                                           for (int fIdx = 0; fIdx < ColArray.Count; fIdx++)
                                           {
                                               _ExportSB.Append(ColArray[fIdx]);
                                               if (fIdx != ColArray.Count - 1)
                                               {
                                                   //设置列分隔符
                                                   _ExportSB.Append("\t");
                                               }
                                           }
                                           //添加换行
                                           _ExportSB.AppendLine();

                                           // The running count goes to ReportValue with the fixed
                                           // total after each written row.
                                           Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                           _Command.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                       }
                                       _ChunkRead = true;
                                   }
                               );
                        if (!_ChunkRead)
                        {
                            return false;
                        }

                        // After each completed chunk, oBatchText is replaced with the whole
                        // builder. If a later chunk fails, the method returns false while
                        // oBatchText still holds the text of the earlier chunks.
                        oBatchText = _ExportSB.ToString();



                    }
                    catch (Exception exInner)
                    {
                        // A chunk that throws is logged and the method returns false.
                        LogContext.GetLogger().Print.Error(exInner);
                        return false;
                    }
                }

                // Reached only after every chunk produced by the split has been read to its end.
                return true;
            }
            catch (Exception ex)
            {
                // Catches failures outside the per-chunk handler, such as building the column or
                // select lists.
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 解说词数据类转导出字符串
        /// </summary>
        /// <param name="oneData"></param>
        /// <param name="Columns"></param>
        /// <returns></returns>
        private List<string> DataModelToString(MGuides oneData, List<string> Columns)
        {
            try
            {
                // A null model gives a null list instead of an empty one.
                if (oneData == null)
                {
                    return null;
                }

                List<string> txt = new List<string>();
                foreach (var col in Columns)
                {
                    // Guides_GetText formats the model's value for this column using the stored
                    // database key, and GetReference passes the result through the cache. The list
                    // keeps the order of Columns.
                    txt.Add(this.StringCache.GetReference(this.ExportHelper.Guides_GetText(this._DBKey, oneData, col)));
                }
                return txt;
            }
            catch (Exception ex)
            {
                // Any failure while formatting one column is logged and drops the whole row's
                // list, returning null.
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

    }
}
