/*
 * Six private methods of TemplateExportBatch each read, from one table, the rows whose Sid is in
 * _SelectedUuid and gather them as text in a StringBuilder, all following the same steps. Each
 * method builds the output column list, returns early if the task is already cancelled, builds the
 * SQL select columns with Sid and Flag first, splits the ids into batches and runs one query per
 * batch through the DalFactory command builders. The rows of every batch go to a single per-kind
 * export context through its ReadRows callback, so the builder and the progress counters carry
 * over from batch to batch. The instance state read here is _BatchEditSelectType, _TaskCommand,
 * _SelectedUuid and _DbConnection. Each method returns the builder's text, or an empty string on
 * cancel or on a setup failure.
 */
using App.Logging;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Text;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.ImportExport.Export
{
    public partial class TemplateExportBatch
    {
        /// <summary>
        /// Reads the JW_SeniorBooth rows whose Sid is in _SelectedUuid and returns them as text.
        /// TaskTotalCount and TaskCurrentCount are only passed to the context, so its progress
        /// count continues from the caller's values rather than starting from zero.
        /// </summary>
        private string ExportSeniorBoothBatch(int TaskTotalCount, int TaskCurrentCount)
        {
            // The batch loop catches its own errors, so this outer catch is reached by failures in
            // the setup steps (column lists, the id split or the context), and it then returns an
            // empty string.
            try
            {
                #region 变量赋值

                // Receives the builder's full text after each batch that completes, so it carries
                // exported text, not a location; it stays empty if no batch finishes.
                string ExportPath = string.Empty;

                // Never cleared between batches, so every snapshot copied into ExportPath includes
                // all earlier batches.
                StringBuilder ExportSB = new StringBuilder();

                #endregion

                #region 要导出的列

                // Example with configured columns [A, B]: in UnionWhere mode IdeaColumn becomes
                // [view Sid name, view Flag name, A, B] and SelectColumn becomes [_Sid, _Flag, A,
                // B]. In any other mode IdeaColumn is just [A, B], while SelectColumn still holds
                // four entries. Both lists go to the context.
                List<string> IdeaColumn = new List<string>();
                if (_BatchEditSelectType == EBatchEditSelectType.UnionWhere)
                {
                    IdeaColumn.Add($@"{JW_SeniorBooth.SeniorBoothViewSidColumnName}");
                    IdeaColumn.Add($@"{JW_SeniorBooth.SeniorBoothViewFlagColumnName}");
                }

                // The configured columns keep their order and follow any view names.
                IdeaColumn.AddRange(ExportColumnConfig.SeniorBooth_Batch);

                #endregion

                // Cancellation is checked here once, before any query is built. Once the batch
                // loop starts, every batch still queries; a cancel only stops the context's row reading.
                if (_TaskCommand.IsCancel) return string.Empty;

                #region 构造要查询的列

                // The table's _Sid and _Flag are selected first in both modes, so every query
                // returns them ahead of the configured columns.
                List<SqlColumn> SelectColumn = new List<SqlColumn>();
                SelectColumn.Add(new SqlColumn() { ColumnName = JW_SeniorBooth._Sid, TableName = JW_SeniorBooth.TableName });
                SelectColumn.Add(new SqlColumn() { ColumnName = JW_SeniorBooth._Flag, TableName = JW_SeniorBooth.TableName });

                foreach (string item in IdeaColumn)
                {
                    // The two view names are skipped because _Sid and _Flag were already added
                    // above. The match is an exact string comparison, so a configured column whose
                    // name equals either view name is also left out of the query.
                    if (item == $@"{JW_SeniorBooth.SeniorBoothViewSidColumnName}" || item == $@"{JW_SeniorBooth.SeniorBoothViewFlagColumnName}") continue;
                    SelectColumn.Add(new SqlColumn() { ColumnName = item, TableName = JW_SeniorBooth.TableName });
                }

                #endregion

                #region 构造查询条件

                // The ids in _SelectedUuid are split by EditorConfig.TaskCount, and each resulting
                // list becomes one query. This keeps each IN-style condition bounded instead of
                // sending every id at once.
                List<long>[] DataSplitList = TaskSplitHelper<long>.SplitCollectionsByPer(_SelectedUuid, EditorConfig.TaskCount);

                // One context reads the rows of every batch into ExportSB, so the progress count
                // runs on from batch to batch.
                BoothExportContext Context = new BoothExportContext { Owner = this, _TaskTotalCount = TaskTotalCount, _TaskCurrentCount = TaskCurrentCount, _SelectColumn = SelectColumn, IdeaColumn = IdeaColumn, _ExportSB = ExportSB };

                // Batches run one after another in array order on the shared _DbConnection; a
                // failed batch is logged and the loop moves on to the next.
                foreach (List<long> d in DataSplitList)
                {
                    try
                    {
                        List<SqlWhere> Wheres = new List<SqlWhere>();
                        // The Sid condition built from this batch's ids is the only where entry,
                        // so the query fetches just these rows; a new list is made for each batch.
                        SqlWhere Where = DalFactory.EditorDB.SeniorBooth.GetWhereContain(ESqlConnectionSign.And, JW_SeniorBooth._Sid, d);
                        Wheres.Add(Where);

                        DbCommand Command = null;
                        // Both builders get the same where list and column array, with null for
                        // the two middle arguments; only the mode decides between the union and
                        // the plain select.
                        if (_BatchEditSelectType == EBatchEditSelectType.UnionWhere)
                        {
                            Command = DalFactory.EditorDB.SeniorBooth.GetSelectUnionCommand(_DbConnection, Wheres, null, null, SelectColumn.ToArray());
                        }
                        else
                        {
                            Command = DalFactory.EditorDB.SeniorBooth.GetSelectCommand(_DbConnection, Wheres, null, null, SelectColumn.ToArray());
                        }

                        // Rows are consumed inside Context.ReadRows while the reader is open.
                        // This method never touches the reader itself.
                        BSeniorBooth.GetDataReader(Command, Context.ReadRows);

                        // Taken only after GetDataReader returns without throwing. If a later
                        // batch fails, the value returned is the text as of the last batch that
                        // finished.
                        ExportPath = ExportSB.ToString();
                    }
                    catch (Exception err)
                    {
                        // The error is logged and swallowed, so the caller sees fewer rows rather
                        // than an exception, and ExportPath keeps its earlier value.
                        LogContext.GetLogger().Print.Error(err);
                    }
                }

                #endregion

                // Empty if every batch threw; otherwise the builder's text after the last
                // completed batch.
                return ExportPath;
            }
            catch (Exception ex)
            {
                // Returns the same empty string as a cancel does, so a setup failure and a
                // cancelled task look alike to the caller.
                LogContext.GetLogger().Print.Error($"导出选中的优质展台资料失败", ex);
                return string.Empty;
            }
        }
        /// <summary>
        /// Same steps as ExportSeniorBoothBatch applied to JW_SeniorBooking, with
        /// BookingExportContext consuming the rows and the SeniorBooking_Batch list giving the
        /// columns.
        /// </summary>
        private string ExportSeniorBookingBatch(int TaskTotalCount, int TaskCurrentCount)
        {
            // The loop body has its own try, so this catch in practice covers setup; a failure
            // there returns an empty string.
            try
            {
                #region 变量赋值

                string ExportPath = string.Empty;

                StringBuilder ExportSB = new StringBuilder();

                #endregion

                #region 要导出的列

                // In UnionWhere mode this list starts with the two view names and so is as long as
                // SelectColumn; otherwise it is two entries shorter.
                List<string> IdeaColumn = new List<string>();
                if (_BatchEditSelectType == EBatchEditSelectType.UnionWhere)
                {
                    IdeaColumn.Add($@"{JW_SeniorBooking.SeniorBookingViewSidColumnName}");
                    IdeaColumn.Add($@"{JW_SeniorBooking.SeniorBookingViewFlagColumnName}");
                }

                IdeaColumn.AddRange(ExportColumnConfig.SeniorBooking_Batch);

                #endregion

                // Checked once only; batches still query, and a cancel only stops their row reading.
                if (_TaskCommand.IsCancel) return string.Empty;

                #region 构造要查询的列

                List<SqlColumn> SelectColumn = new List<SqlColumn>();
                SelectColumn.Add(new SqlColumn() { ColumnName = JW_SeniorBooking._Sid, TableName = JW_SeniorBooking.TableName });
                SelectColumn.Add(new SqlColumn() { ColumnName = JW_SeniorBooking._Flag, TableName = JW_SeniorBooking.TableName });

                foreach (string item in IdeaColumn)
                {
                    // Skipping the view names keeps them out of the query; the table's _Sid and
                    // _Flag added above take their place.
                    if (item == $@"{JW_SeniorBooking.SeniorBookingViewSidColumnName}" || item == $@"{JW_SeniorBooking.SeniorBookingViewFlagColumnName}") continue;
                    SelectColumn.Add(new SqlColumn() { ColumnName = item, TableName = JW_SeniorBooking.TableName });
                }

                #endregion

                #region 构造查询条件

                // All six methods split the same _SelectedUuid set; each call splits it again by
                // EditorConfig.TaskCount.
                List<long>[] DataSplitList = TaskSplitHelper<long>.SplitCollectionsByPer(_SelectedUuid, EditorConfig.TaskCount);

                // One context reads every batch's rows into ExportSB, as in ExportSeniorBoothBatch.
                BookingExportContext Context = new BookingExportContext { Owner = this, _TaskTotalCount = TaskTotalCount, _TaskCurrentCount = TaskCurrentCount, _SelectColumn = SelectColumn, IdeaColumn = IdeaColumn, _ExportSB = ExportSB };

                foreach (List<long> d in DataSplitList)
                {
                    try
                    {
                        List<SqlWhere> Wheres = new List<SqlWhere>();
                        SqlWhere Where = DalFactory.EditorDB.SeniorBooking.GetWhereContain(ESqlConnectionSign.And, JW_SeniorBooking._Sid, d);
                        Wheres.Add(Where);

                        DbCommand Command = null;
                        // UnionWhere uses GetSelectUnionCommand; any other value of
                        // _BatchEditSelectType uses GetSelectCommand.
                        if (_BatchEditSelectType == EBatchEditSelectType.UnionWhere)
                        {
                            Command = DalFactory.EditorDB.SeniorBooking.GetSelectUnionCommand(_DbConnection, Wheres, null, null, SelectColumn.ToArray());
                        }
                        else
                        {
                            Command = DalFactory.EditorDB.SeniorBooking.GetSelectCommand(_DbConnection, Wheres, null, null, SelectColumn.ToArray());
                        }

                        BSeniorBooking.GetDataReader(Command, Context.ReadRows);

                        // Overwritten after each completed batch with the whole text so far, not
                        // just this batch's part.
                        ExportPath = ExportSB.ToString();
                    }
                    catch (Exception err)
                    {
                        // A failing batch is logged and skipped; later batches still run against
                        // the same context.
                        LogContext.GetLogger().Print.Error(err);
                    }
                }

                #endregion

                // Empty string when no batch completed.
                return ExportPath;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error($"导出选中的优质预约台资料失败", ex);
                return string.Empty;
            }
        }
        /// <summary>
        /// Same pipeline for JW_SeniorGoodsWindow, using GoodsWindowExportContext and the
        /// SeniorGoodsWindow_Batch columns.
        /// </summary>
        private string ExportSeniorGoodsWindowBatch(int TaskTotalCount, int TaskCurrentCount)
        {
            try
            {
                #region 变量赋值

                // Stays empty on cancel, on a setup failure, or when every batch throws.
                string ExportPath = string.Empty;

                StringBuilder ExportSB = new StringBuilder();

                #endregion

                #region 要导出的列

                List<string> IdeaColumn = new List<string>();
                // Only UnionWhere mode adds the view's Sid and Flag names to the output list.
                if (_BatchEditSelectType == EBatchEditSelectType.UnionWhere)
                {
                    IdeaColumn.Add($@"{JW_SeniorGoodsWindow.SeniorGoodsWindowViewSidColumnName}");
                    IdeaColumn.Add($@"{JW_SeniorGoodsWindow.SeniorGoodsWindowViewFlagColumnName}");
                }

                IdeaColumn.AddRange(ExportColumnConfig.SeniorGoodsWindow_Batch);

                #endregion

                // Checked once only; batches still query, and a cancel only stops their row reading.
                if (_TaskCommand.IsCancel) return string.Empty;

                #region 构造要查询的列

                List<SqlColumn> SelectColumn = new List<SqlColumn>();
                // _Sid and _Flag lead the select list whatever the mode.
                SelectColumn.Add(new SqlColumn() { ColumnName = JW_SeniorGoodsWindow._Sid, TableName = JW_SeniorGoodsWindow.TableName });
                SelectColumn.Add(new SqlColumn() { ColumnName = JW_SeniorGoodsWindow._Flag, TableName = JW_SeniorGoodsWindow.TableName });

                foreach (string item in IdeaColumn)
                {
                    if (item == $@"{JW_SeniorGoodsWindow.SeniorGoodsWindowViewSidColumnName}" || item == $@"{JW_SeniorGoodsWindow.SeniorGoodsWindowViewFlagColumnName}") continue;
                    // Every remaining configured column is selected from
                    // JW_SeniorGoodsWindow.TableName.
                    SelectColumn.Add(new SqlColumn() { ColumnName = item, TableName = JW_SeniorGoodsWindow.TableName });
                }

                #endregion

                #region 构造查询条件

                List<long>[] DataSplitList = TaskSplitHelper<long>.SplitCollectionsByPer(_SelectedUuid, EditorConfig.TaskCount);

                // One context reads every batch's rows into ExportSB, as in ExportSeniorBoothBatch.
                GoodsWindowExportContext Context = new GoodsWindowExportContext { Owner = this, _TaskTotalCount = TaskTotalCount, _TaskCurrentCount = TaskCurrentCount, _SelectColumn = SelectColumn, IdeaColumn = IdeaColumn, _ExportSB = ExportSB };

                foreach (List<long> d in DataSplitList)
                {
                    try
                    {
                        List<SqlWhere> Wheres = new List<SqlWhere>();
                        // Each query is limited to the ids in d, with the condition joined by And.
                        SqlWhere Where = DalFactory.EditorDB.SeniorGoodsWindow.GetWhereContain(ESqlConnectionSign.And, JW_SeniorGoodsWindow._Sid, d);
                        Wheres.Add(Where);

                        DbCommand Command = null;
                        // The mode chooses between the union and plain select builders; all other
                        // arguments are the same.
                        if (_BatchEditSelectType == EBatchEditSelectType.UnionWhere)
                        {
                            Command = DalFactory.EditorDB.SeniorGoodsWindow.GetSelectUnionCommand(_DbConnection, Wheres, null, null, SelectColumn.ToArray());
                        }
                        else
                        {
                            Command = DalFactory.EditorDB.SeniorGoodsWindow.GetSelectCommand(_DbConnection, Wheres, null, null, SelectColumn.ToArray());
                        }

                        BSeniorGoodsWindow.GetDataReader(Command, Context.ReadRows);

                        // Snapshot of the full builder, refreshed only when this batch did not
                        // throw.
                        ExportPath = ExportSB.ToString();
                    }
                    catch (Exception err)
                    {
                        LogContext.GetLogger().Print.Error(err);
                    }
                }

                #endregion

                return ExportPath;
            }
            catch (Exception ex)
            {
                // Setup failure: logged with the exception, and an empty string is returned.
                LogContext.GetLogger().Print.Error($"导出选中的优质橱窗资料失败", ex);
                return string.Empty;
            }
        }
        /// <summary>
        /// Same pipeline for JW_SeniorPanorama, using PanoramaExportContext and the
        /// SeniorPanorama_Batch columns.
        /// </summary>
        private string ExportSeniorPanoramaBatch(int TaskTotalCount, int TaskCurrentCount)
        {
            try
            {
                #region 变量赋值

                string ExportPath = string.Empty;

                StringBuilder ExportSB = new StringBuilder();

                #endregion

                #region 要导出的列

                List<string> IdeaColumn = new List<string>();
                if (_BatchEditSelectType == EBatchEditSelectType.UnionWhere)
                {
                    IdeaColumn.Add($@"{JW_SeniorPanorama.SeniorPanoramaViewSidColumnName}");
                    IdeaColumn.Add($@"{JW_SeniorPanorama.SeniorPanoramaViewFlagColumnName}");
                }

                // The order of this configured list sets the column order in IdeaColumn and
                // SelectColumn alike.
                IdeaColumn.AddRange(ExportColumnConfig.SeniorPanorama_Batch);

                #endregion

                // Checked once only; batches still query, and a cancel only stops their row reading.
                if (_TaskCommand.IsCancel) return string.Empty;

                #region 构造要查询的列

                List<SqlColumn> SelectColumn = new List<SqlColumn>();
                SelectColumn.Add(new SqlColumn() { ColumnName = JW_SeniorPanorama._Sid, TableName = JW_SeniorPanorama.TableName });
                SelectColumn.Add(new SqlColumn() { ColumnName = JW_SeniorPanorama._Flag, TableName = JW_SeniorPanorama.TableName });

                foreach (string item in IdeaColumn)
                {
                    // Example in UnionWhere mode with config [A]: IdeaColumn is [view Sid name,
                    // view Flag name, A]; this loop skips the first two and adds A after _Sid and
                    // _Flag.
                    if (item == $@"{JW_SeniorPanorama.SeniorPanoramaViewSidColumnName}" || item == $@"{JW_SeniorPanorama.SeniorPanoramaViewFlagColumnName}") continue;
                    SelectColumn.Add(new SqlColumn() { ColumnName = item, TableName = JW_SeniorPanorama.TableName });
                }

                #endregion

                #region 构造查询条件

                // Each list in the returned array becomes one query below.
                List<long>[] DataSplitList = TaskSplitHelper<long>.SplitCollectionsByPer(_SelectedUuid, EditorConfig.TaskCount);

                // One context reads every batch's rows into ExportSB, as in ExportSeniorBoothBatch.
                PanoramaExportContext Context = new PanoramaExportContext { Owner = this, _TaskTotalCount = TaskTotalCount, _TaskCurrentCount = TaskCurrentCount, _SelectColumn = SelectColumn, IdeaColumn = IdeaColumn, _ExportSB = ExportSB };

                foreach (List<long> d in DataSplitList)
                {
                    try
                    {
                        List<SqlWhere> Wheres = new List<SqlWhere>();
                        SqlWhere Where = DalFactory.EditorDB.SeniorPanorama.GetWhereContain(ESqlConnectionSign.And, JW_SeniorPanorama._Sid, d);
                        Wheres.Add(Where);

                        DbCommand Command = null;
                        // Same mode test as in the column setup, so the output list and the
                        // command builder always agree on union or plain mode.
                        if (_BatchEditSelectType == EBatchEditSelectType.UnionWhere)
                        {
                            Command = DalFactory.EditorDB.SeniorPanorama.GetSelectUnionCommand(_DbConnection, Wheres, null, null, SelectColumn.ToArray());
                        }
                        else
                        {
                            Command = DalFactory.EditorDB.SeniorPanorama.GetSelectCommand(_DbConnection, Wheres, null, null, SelectColumn.ToArray());
                        }

                        BSeniorPanorama.GetDataReader(Command, Context.ReadRows);

                        // Refreshed only after a batch reads without throwing.
                        ExportPath = ExportSB.ToString();
                    }
                    catch (Exception err)
                    {
                        // Logged and skipped, so one bad batch does not end the export.
                        LogContext.GetLogger().Print.Error(err);
                    }
                }

                #endregion

                // Empty if cancelled before setup, or if every batch failed.
                return ExportPath;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error($"导出选中的优质全景视频资料失败", ex);
                return string.Empty;
            }
        }
        /// <summary>
        /// Same pipeline for JW_SeniorHolography, using HolographyExportContext and the
        /// SeniorHolography_Batch columns.
        /// </summary>
        private string ExportSeniorHolographyBatch(int TaskTotalCount, int TaskCurrentCount)
        {
            try
            {
                #region 变量赋值

                string ExportPath = string.Empty;

                StringBuilder ExportSB = new StringBuilder();

                #endregion

                #region 要导出的列

                List<string> IdeaColumn = new List<string>();
                // The view names are added only in UnionWhere mode, as in the other exports.
                if (_BatchEditSelectType == EBatchEditSelectType.UnionWhere)
                {
                    IdeaColumn.Add($@"{JW_SeniorHolography.SeniorHolographyViewSidColumnName}");
                    IdeaColumn.Add($@"{JW_SeniorHolography.SeniorHolographyViewFlagColumnName}");
                }

                IdeaColumn.AddRange(ExportColumnConfig.SeniorHolography_Batch);

                #endregion

                // Checked once only; batches still query, and a cancel only stops their row reading.
                if (_TaskCommand.IsCancel) return string.Empty;

                #region 构造要查询的列

                List<SqlColumn> SelectColumn = new List<SqlColumn>();
                SelectColumn.Add(new SqlColumn() { ColumnName = JW_SeniorHolography._Sid, TableName = JW_SeniorHolography.TableName });
                // Sid and Flag always lead the query's columns.
                SelectColumn.Add(new SqlColumn() { ColumnName = JW_SeniorHolography._Flag, TableName = JW_SeniorHolography.TableName });

                foreach (string item in IdeaColumn)
                {
                    // Exact string match against the two view names; matches are left to _Sid and
                    // _Flag.
                    if (item == $@"{JW_SeniorHolography.SeniorHolographyViewSidColumnName}" || item == $@"{JW_SeniorHolography.SeniorHolographyViewFlagColumnName}") continue;
                    SelectColumn.Add(new SqlColumn() { ColumnName = item, TableName = JW_SeniorHolography.TableName });
                }

                #endregion

                #region 构造查询条件

                List<long>[] DataSplitList = TaskSplitHelper<long>.SplitCollectionsByPer(_SelectedUuid, EditorConfig.TaskCount);

                // One context reads every batch's rows into ExportSB, as in ExportSeniorBoothBatch.
                HolographyExportContext Context = new HolographyExportContext { Owner = this, _TaskTotalCount = TaskTotalCount, _TaskCurrentCount = TaskCurrentCount, _SelectColumn = SelectColumn, IdeaColumn = IdeaColumn, _ExportSB = ExportSB };

                foreach (List<long> d in DataSplitList)
                {
                    try
                    {
                        List<SqlWhere> Wheres = new List<SqlWhere>();
                        // Only this batch's ids are in the Sid condition.
                        SqlWhere Where = DalFactory.EditorDB.SeniorHolography.GetWhereContain(ESqlConnectionSign.And, JW_SeniorHolography._Sid, d);
                        Wheres.Add(Where);

                        DbCommand Command = null;
                        if (_BatchEditSelectType == EBatchEditSelectType.UnionWhere)
                        {
                            Command = DalFactory.EditorDB.SeniorHolography.GetSelectUnionCommand(_DbConnection, Wheres, null, null, SelectColumn.ToArray());
                        }
                        else
                        {
                            Command = DalFactory.EditorDB.SeniorHolography.GetSelectCommand(_DbConnection, Wheres, null, null, SelectColumn.ToArray());
                        }

                        // The context reads this batch's rows into the shared builder while the
                        // reader is open.
                        BSeniorHolography.GetDataReader(Command, Context.ReadRows);

                        // Whole text so far, copied after each completed batch.
                        ExportPath = ExportSB.ToString();
                    }
                    catch (Exception err)
                    {
                        // Batch failure: logged, and the loop continues.
                        LogContext.GetLogger().Print.Error(err);
                    }
                }

                #endregion

                // Text after the last completed batch, or empty.
                return ExportPath;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error($"导出选中的优质全息视频资料失败", ex);
                return string.Empty;
            }
        }
        /// <summary>
        /// Same pipeline for JW_SeniorCard, using CardExportContext and the SeniorCard_Batch
        /// columns.
        /// </summary>
        private string ExportSeniorCardBatch(int TaskTotalCount, int TaskCurrentCount)
        {
            try
            {
                #region 变量赋值

                string ExportPath = string.Empty;

                StringBuilder ExportSB = new StringBuilder();

                #endregion

                #region 要导出的列

                List<string> IdeaColumn = new List<string>();
                // In UnionWhere mode IdeaColumn gains the view's Sid and Flag names ahead of the
                // configured columns.
                if (_BatchEditSelectType == EBatchEditSelectType.UnionWhere)
                {
                    IdeaColumn.Add($@"{JW_SeniorCard.SeniorCardViewSidColumnName}");
                    IdeaColumn.Add($@"{JW_SeniorCard.SeniorCardViewFlagColumnName}");
                }

                IdeaColumn.AddRange(ExportColumnConfig.SeniorCard_Batch);

                #endregion

                // Checked once only; batches still query, and a cancel only stops their row reading.
                if (_TaskCommand.IsCancel) return string.Empty;

                #region 构造要查询的列

                List<SqlColumn> SelectColumn = new List<SqlColumn>();
                SelectColumn.Add(new SqlColumn() { ColumnName = JW_SeniorCard._Sid, TableName = JW_SeniorCard.TableName });
                // _Sid and _Flag are selected first in both modes.
                SelectColumn.Add(new SqlColumn() { ColumnName = JW_SeniorCard._Flag, TableName = JW_SeniorCard.TableName });

                foreach (string item in IdeaColumn)
                {
                    if (item == $@"{JW_SeniorCard.SeniorCardViewSidColumnName}" || item == $@"{JW_SeniorCard.SeniorCardViewFlagColumnName}") continue;
                    SelectColumn.Add(new SqlColumn() { ColumnName = item, TableName = JW_SeniorCard.TableName });
                }

                #endregion

                #region 构造查询条件

                // One query is run per list returned here.
                List<long>[] DataSplitList = TaskSplitHelper<long>.SplitCollectionsByPer(_SelectedUuid, EditorConfig.TaskCount);

                // One context reads every batch's rows into ExportSB, as in ExportSeniorBoothBatch.
                CardExportContext Context = new CardExportContext { Owner = this, _TaskTotalCount = TaskTotalCount, _TaskCurrentCount = TaskCurrentCount, _SelectColumn = SelectColumn, IdeaColumn = IdeaColumn, _ExportSB = ExportSB };

                foreach (List<long> d in DataSplitList)
                {
                    try
                    {
                        List<SqlWhere> Wheres = new List<SqlWhere>();
                        SqlWhere Where = DalFactory.EditorDB.SeniorCard.GetWhereContain(ESqlConnectionSign.And, JW_SeniorCard._Sid, d);
                        Wheres.Add(Where);

                        DbCommand Command = null;
                        // Picks the union builder only in UnionWhere mode.
                        if (_BatchEditSelectType == EBatchEditSelectType.UnionWhere)
                        {
                            Command = DalFactory.EditorDB.SeniorCard.GetSelectUnionCommand(_DbConnection, Wheres, null, null, SelectColumn.ToArray());
                        }
                        else
                        {
                            Command = DalFactory.EditorDB.SeniorCard.GetSelectCommand(_DbConnection, Wheres, null, null, SelectColumn.ToArray());
                        }

                        BSeniorCard.GetDataReader(Command, Context.ReadRows);

                        // Snapshot of all text so far; not updated when the batch throws.
                        ExportPath = ExportSB.ToString();
                    }
                    catch (Exception err)
                    {
                        // Logged and swallowed so the remaining batches still run.
                        LogContext.GetLogger().Print.Error(err);
                    }
                }

                #endregion

                // Empty if no batch completed; otherwise the full text gathered.
                return ExportPath;
            }
            catch (Exception ex)
            {
                // Setup failure returns an empty string, the same value a cancel returns.
                LogContext.GetLogger().Print.Error($"导出选中的优质名片资料失败", ex);
                return string.Empty;
            }
        }
    }
}
