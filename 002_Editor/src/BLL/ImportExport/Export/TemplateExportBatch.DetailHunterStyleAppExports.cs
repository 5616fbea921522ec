/*
 * Six private methods, one for each of the SeniorDetail, SeniorHunter,
 * SeniorIndustryAdvancedStyle, SeniorIos, SeniorAndroidMulti and SeniorIosMulti tables, follow the
 * same steps to query rows for a batch download. Each method builds header names, checks for
 * cancellation, turns the names into SqlColumn selections and splits the selected template ids
 * into chunks. For each chunk it runs one select through the DAL factory and the matching
 * business-layer data reader. The methods share the partial class's state: _BatchEditSelectType
 * chooses a union or a plain select and decides whether two label columns lead the headers,
 * _TaskCommand.IsCancel is polled before querying and inside each reader callback, _SelectedUuid
 * supplies the ids and _DbConnection the connection. A chunk that throws is logged and skipped,
 * and a failure outside the chunk loop is logged and returns an empty string.
 */
using App.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Editor.Domain;
using Editor.Domain.CommEnum;
using Editor.Domain.SQL.Model;
using StringHelper = Editor.Domain.Help.StringHelper;
using Editor.Domain.SQL.Enum;
using System.Data.Common;
using Editor.Domain.Common;
using Pro.Common;
using System.Web;
using Editor.Domain.Config;


namespace Editor.BLL.ImportExport.Export
{
    public partial class TemplateExportBatch
    {
        #region  高级制作-批量下载模板

        #region 高级制作-批量制作明细单素材下载-SeniorDetail
        /// <summary>
        /// 高级制作-批量制作明细单素材下载-SeniorDetail
        /// </summary>
        /// <param name="taskTotalCount">任务总数量</param>
        /// <param name="taskCurrentCount">当前任务序号</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string BatchAddExport_SeniorDetail(int taskTotalCount, int taskCurrentCount)
        {
            // The outer try covers everything outside the per-chunk try, such as reading the
            // column config or splitting the ids. Any failure there is logged with the
            // batch-download message, and the caller gets an empty string instead of an exception.
            try
            {
                // msg is the return value. It is reassigned only after a chunk's query finishes
                // without throwing, so it holds the builder's text as of the last successful
                // chunk.
                string msg = string.Empty;
                // The builder is created on each call, so no text carries over between calls or
                // between the six export methods.
                StringBuilder _ExportSB = new StringBuilder();
                //需要导出数据的列（表头显示）
                List<string> ideaColumn = new List<string>();
                // Only under 智能选择 do the two label entries lead the header list. In every other
                // select mode the headers are just the configured columns.
                if (this._BatchEditSelectType == EBatchEditSelectType.智能选择)
                {
                    ideaColumn.Add("模板id");
                    ideaColumn.Add("广告名称");
                }
                // The configured SeniorDetail columns are appended after the optional labels, so
                // header order is labels first, then config order.
                ideaColumn.AddRange(ExportColumnConfig.SeniorDetail_Batch.ToList());
                // Cancellation is checked once here, after the headers are built and before any
                // SQL is prepared. A task cancelled at this point returns an empty string without
                // touching the database.
                if (_TaskCommand.IsCancel)
                {
                    return string.Empty;
                }
                //配置导出的列
                List<SqlColumn> SelectColumn = new List<SqlColumn>();
                // TemplateId and JianHuaUserId are selected first in every select mode, ahead of
                // the configured columns. TemplateId is also the column that each chunk's filter
                // targets.
                SelectColumn.Add(new SqlColumn() { ColumnName = Editor.Domain.EditorDB.JW_SeniorDetail.Column_TemplateId, TableName = Editor.Domain.EditorDB.JW_SeniorDetail.TableName });
                SelectColumn.Add(new SqlColumn() { ColumnName = Editor.Domain.EditorDB.JW_SeniorDetail.Column_JianHuaUserId, TableName = Editor.Domain.EditorDB.JW_SeniorDetail.TableName });
                // Header names double as column names, so the two display-only labels are skipped
                // and every other entry is used verbatim as a SeniorDetail column. Example: under
                // 智能选择 with config [A, B], ideaColumn is [模板id, 广告名称, A, B] and SelectColumn ends
                // as [TemplateId, JianHuaUserId, A, B].
                foreach (var item in ideaColumn)
                {
                    if (item == "模板id" || item == "广告名称")
                    {
                        continue;
                    }
                    SelectColumn.Add(new SqlColumn() { ColumnName = item, TableName = Editor.Domain.EditorDB.JW_SeniorDetail.TableName });
                }
                // The id set _SelectedUuid is cut into chunks of at most EditorConfig.TaskCount ids,
                // so each query's contain filter stays bounded. For example, 250 ids with a
                // TaskCount of 100 give three queries of 100, 100 and 50 ids. If no chunks come
                // back, the loop never runs and msg stays empty.
                List<List<long>> splitList = TaskSplitHelper<long>.SplitCollectionsByPer(_SelectedUuid, EditorConfig.TaskCount);
                foreach (var list in splitList)
                {
                    try
                    {
                        // Each chunk gets a fresh where list holding a single And-joined contain
                        // condition. That condition limits TemplateId to the ids in this chunk
                        // only.
                        List<SqlWhere> whereList = new List<SqlWhere>();
                        SqlWhere whereBottom = Factory.DalFactory.EditorDB.SeniorDetail.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.JW_SeniorDetail.Column_TemplateId, list);
                        whereList.Add(whereBottom);
                        DbCommand dbCommand = null;
                        // 智能选择 uses the union form of the select command, and every other select
                        // type uses the plain form. Both receive the same where list and columns,
                        // with both middle arguments passed as null.
                        if (this._BatchEditSelectType == EBatchEditSelectType.智能选择)
                        {
                            dbCommand = Factory.DalFactory.EditorDB.SeniorDetail.GetSelectUnionCommand(_DbConnection, whereList, null, null, SelectColumn.ToArray());
                        }
                        else
                        {
                            dbCommand = Factory.DalFactory.EditorDB.SeniorDetail.GetSelectCommand(_DbConnection, whereList, null, null, SelectColumn.ToArray());
                        }
                        // The cancel flag is checked again inside the reader callback, and when it
                        // is set the reader is disposed before returning. The chunk loop itself
                        // does not test the flag, so later chunks still build and run their
                        // commands.
                        EditorDB.BSeniorDetail.GetDataReader(dbCommand, (reader) =>
                        {
                            if (_TaskCommand.IsCancel)
                            {
                                reader.Dispose();
                                return;
                            }
                        });
                        // msg is refreshed from the builder after each chunk that completes, so
                        // the returned text covers everything appended up to the last chunk that
                        // did not throw.
                        msg = _ExportSB.ToString();
                    }
                    catch (Exception ex)
                    {
                        // A failing chunk is logged without a message and skipped. msg keeps its
                        // value from the previous chunk, and the remaining chunks still run.
                        LogContext.GetLogger().Print.Error(ex);
                    }
                }
                return msg;
            }
            catch (Exception ex)
            {
                // Failures outside the chunk loop end the whole export for this table and are
                // logged with the batch-download message.
                LogContext.GetLogger().Print.Error("批量添加下载数据异常", ex);
                return string.Empty;
            }
        }
        #endregion

        #region 高级制作-批量制作机灵单素材下载-SeniorHunter
        /// <summary>
        /// 高级制作-批量制作机灵单素材下载-SeniorHunter
        /// </summary>
        /// <param name="taskTotalCount">任务总数量</param>
        /// <param name="taskCurrentCount">当前任务序号</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string BatchAddExport_SeniorHunter(int taskTotalCount, int taskCurrentCount)
        {
            // The flow matches the SeniorDetail export, but every table name, column constant, DAL
            // accessor and business reader refers to SeniorHunter. The six methods share no
            // helper, so a change to the common flow must be made in each one.
            try
            {
                string msg = string.Empty;
                StringBuilder _ExportSB = new StringBuilder();
                //需要导出数据的列（表头显示）
                List<string> ideaColumn = new List<string>();
                if (this._BatchEditSelectType == EBatchEditSelectType.智能选择)
                {
                    ideaColumn.Add("模板id");
                    ideaColumn.Add("广告名称");
                }
                // Columns come from SeniorHunter_Batch. Under 智能选择 the two label entries still
                // precede them.
                ideaColumn.AddRange(ExportColumnConfig.SeniorHunter_Batch.ToList());
                // This is the only cancellation check before the SeniorHunter SQL is prepared.
                // Once chunks start, cancellation is only seen inside the reader callback.
                if (_TaskCommand.IsCancel)
                {
                    return string.Empty;
                }
                //配置导出的列
                List<SqlColumn> SelectColumn = new List<SqlColumn>();
                // TemplateId and JianHuaUserId lead the SeniorHunter selection, so they sit before
                // the configured columns in every row.
                SelectColumn.Add(new SqlColumn() { ColumnName = Editor.Domain.EditorDB.JW_SeniorHunter.Column_TemplateId, TableName = Editor.Domain.EditorDB.JW_SeniorHunter.TableName });
                SelectColumn.Add(new SqlColumn() { ColumnName = Editor.Domain.EditorDB.JW_SeniorHunter.Column_JianHuaUserId, TableName = Editor.Domain.EditorDB.JW_SeniorHunter.TableName });
                foreach (var item in ideaColumn)
                {
                    // The two labels are headers only and must not reach the SQL column list. Any
                    // other configured name goes through unchanged as a SeniorHunter column.
                    if (item == "模板id" || item == "广告名称")
                    {
                        continue;
                    }
                    SelectColumn.Add(new SqlColumn() { ColumnName = item, TableName = Editor.Domain.EditorDB.JW_SeniorHunter.TableName });
                }
                // The ids are split by EditorConfig.TaskCount as in the other methods, giving one
                // SeniorHunter query per chunk.
                List<List<long>> splitList = TaskSplitHelper<long>.SplitCollectionsByPer(_SelectedUuid, EditorConfig.TaskCount);
                foreach (var list in splitList)
                {
                    try
                    {
                        List<SqlWhere> whereList = new List<SqlWhere>();
                        // The contain filter is built by the SeniorHunter DAL on its own
                        // TemplateId column, restricted to the current chunk.
                        SqlWhere whereBottom = Factory.DalFactory.EditorDB.SeniorHunter.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.JW_SeniorHunter.Column_TemplateId, list);
                        whereList.Add(whereBottom);
                        DbCommand dbCommand = null;
                        // The select mode is tested again for each chunk, and it decides between
                        // the union and plain SeniorHunter commands.
                        if (this._BatchEditSelectType == EBatchEditSelectType.智能选择)
                        {
                            dbCommand = Factory.DalFactory.EditorDB.SeniorHunter.GetSelectUnionCommand(_DbConnection, whereList, null, null, SelectColumn.ToArray());
                        }
                        else
                        {
                            dbCommand = Factory.DalFactory.EditorDB.SeniorHunter.GetSelectCommand(_DbConnection, whereList, null, null, SelectColumn.ToArray());
                        }
                        // Rows are read through BSeniorHunter. On cancellation the callback
                        // disposes the reader and returns.
                        EditorDB.BSeniorHunter.GetDataReader(dbCommand, (reader) =>
                        {
                            if (_TaskCommand.IsCancel)
                            {
                                reader.Dispose();
                                return;
                            }
                        });
                        msg = _ExportSB.ToString();
                    }
                    catch (Exception ex)
                    {
                        // A SeniorHunter chunk that throws is logged and skipped, and the next
                        // chunk is still attempted.
                        LogContext.GetLogger().Print.Error(ex);
                    }
                }
                return msg;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("批量添加下载数据异常", ex);
                return string.Empty;
            }
        }
        #endregion

        #region 高级制作-批量制作海淘单素材下载-SeniorIndustryAdvancedStyle
        /// <summary>
        /// 高级制作-批量制作海淘单素材下载-SeniorIndustryAdvancedStyle
        /// </summary>
        /// <param name="taskTotalCount">任务总数量</param>
        /// <param name="taskCurrentCount">当前任务序号</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string BatchAddExport_SeniorIndustryAdvancedStyle(int taskTotalCount, int taskCurrentCount)
        {
            // The steps are the same as in the other five methods, applied to the
            // SeniorIndustryAdvancedStyle table and its DAL and business accessors.
            try
            {
                string msg = string.Empty;
                StringBuilder _ExportSB = new StringBuilder();
                //需要导出数据的列（表头显示）
                List<string> ideaColumn = new List<string>();
                if (this._BatchEditSelectType == EBatchEditSelectType.智能选择)
                {
                    ideaColumn.Add("模板id");
                    ideaColumn.Add("广告名称");
                }
                // The header list is extended from SeniorIndustryAdvancedStyle_Batch. Its order,
                // after any 智能选择 labels, becomes the SQL column order.
                ideaColumn.AddRange(ExportColumnConfig.SeniorIndustryAdvancedStyle_Batch.ToList());
                if (_TaskCommand.IsCancel)
                {
                    return string.Empty;
                }
                //配置导出的列
                List<SqlColumn> SelectColumn = new List<SqlColumn>();
                // TemplateId is selected first because it is the key each chunk filters on.
                // JianHuaUserId follows it.
                SelectColumn.Add(new SqlColumn() { ColumnName = Editor.Domain.EditorDB.JW_SeniorIndustryAdvancedStyle.Column_TemplateId, TableName = Editor.Domain.EditorDB.JW_SeniorIndustryAdvancedStyle.TableName });
                SelectColumn.Add(new SqlColumn() { ColumnName = Editor.Domain.EditorDB.JW_SeniorIndustryAdvancedStyle.Column_JianHuaUserId, TableName = Editor.Domain.EditorDB.JW_SeniorIndustryAdvancedStyle.TableName });
                foreach (var item in ideaColumn)
                {
                    if (item == "模板id" || item == "广告名称")
                    {
                        continue;
                    }
                    // Each remaining configured name is added as a column of the
                    // SeniorIndustryAdvancedStyle table. Example: under a non-智能选择 mode with
                    // config [X], SelectColumn becomes [TemplateId, JianHuaUserId, X].
                    SelectColumn.Add(new SqlColumn() { ColumnName = item, TableName = Editor.Domain.EditorDB.JW_SeniorIndustryAdvancedStyle.TableName });
                }
                // Splitting keeps each query's id list within EditorConfig.TaskCount entries.
                List<List<long>> splitList = TaskSplitHelper<long>.SplitCollectionsByPer(_SelectedUuid, EditorConfig.TaskCount);
                foreach (var list in splitList)
                {
                    try
                    {
                        List<SqlWhere> whereList = new List<SqlWhere>();
                        SqlWhere whereBottom = Factory.DalFactory.EditorDB.SeniorIndustryAdvancedStyle.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.JW_SeniorIndustryAdvancedStyle.Column_TemplateId, list);
                        whereList.Add(whereBottom);
                        DbCommand dbCommand = null;
                        if (this._BatchEditSelectType == EBatchEditSelectType.智能选择)
                        {
                            // Under 智能选择 the union command is built against
                            // SeniorIndustryAdvancedStyle. The else branch covers every other
                            // select type.
                            dbCommand = Factory.DalFactory.EditorDB.SeniorIndustryAdvancedStyle.GetSelectUnionCommand(_DbConnection, whereList, null, null, SelectColumn.ToArray());
                        }
                        else
                        {
                            dbCommand = Factory.DalFactory.EditorDB.SeniorIndustryAdvancedStyle.GetSelectCommand(_DbConnection, whereList, null, null, SelectColumn.ToArray());
                        }
                        // The data reader comes from BSeniorIndustryAdvancedStyle, and its
                        // callback only reacts to cancellation by disposing the reader.
                        EditorDB.BSeniorIndustryAdvancedStyle.GetDataReader(dbCommand, (reader) =>
                        {
                            if (_TaskCommand.IsCancel)
                            {
                                reader.Dispose();
                                return;
                            }
                        });
                        msg = _ExportSB.ToString();
                    }
                    catch (Exception ex)
                    {
                        // Logging here without rethrowing lets the loop continue to the next chunk
                        // of ids.
                        LogContext.GetLogger().Print.Error(ex);
                    }
                }
                return msg;
            }
            catch (Exception ex)
            {
                // Errors before or around the chunk loop return an empty string for this table.
                LogContext.GetLogger().Print.Error("批量添加下载数据异常", ex);
                return string.Empty;
            }
        }
        #endregion

        #region 高级制作-批量制作苹果单素材下载-SeniorIos
        /// <summary>
        /// 高级制作-批量制作苹果单素材下载-SeniorIos
        /// </summary>
        /// <param name="taskTotalCount">任务总数量</param>
        /// <param name="taskCurrentCount">当前任务序号</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string BatchAddExport_SeniorIos(int taskTotalCount, int taskCurrentCount)
        {
            // The SeniorIos version of the shared export flow, using the JW_SeniorIos constants
            // and the SeniorIos DAL and business accessors throughout.
            try
            {
                string msg = string.Empty;
                StringBuilder _ExportSB = new StringBuilder();
                //需要导出数据的列（表头显示）
                List<string> ideaColumn = new List<string>();
                if (this._BatchEditSelectType == EBatchEditSelectType.智能选择)
                {
                    ideaColumn.Add("模板id");
                    ideaColumn.Add("广告名称");
                }
                // Columns come from SeniorIos_Batch after any 智能选择 labels.
                ideaColumn.AddRange(ExportColumnConfig.SeniorIos_Batch.ToList());
                if (_TaskCommand.IsCancel)
                {
                    return string.Empty;
                }
                //配置导出的列
                List<SqlColumn> SelectColumn = new List<SqlColumn>();
                SelectColumn.Add(new SqlColumn() { ColumnName = Editor.Domain.EditorDB.JW_SeniorIos.Column_TemplateId, TableName = Editor.Domain.EditorDB.JW_SeniorIos.TableName });
                SelectColumn.Add(new SqlColumn() { ColumnName = Editor.Domain.EditorDB.JW_SeniorIos.Column_JianHuaUserId, TableName = Editor.Domain.EditorDB.JW_SeniorIos.TableName });
                foreach (var item in ideaColumn)
                {
                    if (item == "模板id" || item == "广告名称")
                    {
                        continue;
                    }
                    // Configured names other than the two labels are used unchanged as SeniorIos
                    // columns and are appended after TemplateId and JianHuaUserId.
                    SelectColumn.Add(new SqlColumn() { ColumnName = item, TableName = Editor.Domain.EditorDB.JW_SeniorIos.TableName });
                }
                List<List<long>> splitList = TaskSplitHelper<long>.SplitCollectionsByPer(_SelectedUuid, EditorConfig.TaskCount);
                foreach (var list in splitList)
                {
                    try
                    {
                        List<SqlWhere> whereList = new List<SqlWhere>();
                        // Each chunk's filter restricts SeniorIos TemplateId to that chunk's ids
                        // only.
                        SqlWhere whereBottom = Factory.DalFactory.EditorDB.SeniorIos.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.JW_SeniorIos.Column_TemplateId, list);
                        whereList.Add(whereBottom);
                        DbCommand dbCommand = null;
                        if (this._BatchEditSelectType == EBatchEditSelectType.智能选择)
                        {
                            dbCommand = Factory.DalFactory.EditorDB.SeniorIos.GetSelectUnionCommand(_DbConnection, whereList, null, null, SelectColumn.ToArray());
                        }
                        else
                        {
                            dbCommand = Factory.DalFactory.EditorDB.SeniorIos.GetSelectCommand(_DbConnection, whereList, null, null, SelectColumn.ToArray());
                        }
                        // BSeniorIos runs the command. If cancellation is seen in the callback,
                        // the reader is disposed and the callback returns.
                        EditorDB.BSeniorIos.GetDataReader(dbCommand, (reader) =>
                        {
                            if (_TaskCommand.IsCancel)
                            {
                                reader.Dispose();
                                return;
                            }
                        });
                        msg = _ExportSB.ToString();
                    }
                    catch (Exception ex)
                    {
                        LogContext.GetLogger().Print.Error(ex);
                    }
                }
                // The value returned is whatever msg held after the last chunk that completed, or
                // empty if no chunk did.
                return msg;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("批量添加下载数据异常", ex);
                return string.Empty;
            }
        }
        #endregion

        #region 高级制作-批量制作安卓多素材下载-SeniorAndroidMulti
        /// <summary>
        /// 高级制作-批量制作安卓多素材下载-SeniorAndroidMulti
        /// </summary>
        /// <param name="taskTotalCount">任务总数量</param>
        /// <param name="taskCurrentCount">当前任务序号</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string BatchAddExport_SeniorAndroidMulti(int taskTotalCount, int taskCurrentCount)
        {
            // The shared export flow applied to the SeniorAndroidMulti table and its accessors.
            try
            {
                string msg = string.Empty;
                StringBuilder _ExportSB = new StringBuilder();
                //需要导出数据的列（表头显示）
                List<string> ideaColumn = new List<string>();
                if (this._BatchEditSelectType == EBatchEditSelectType.智能选择)
                {
                    ideaColumn.Add("模板id");
                    ideaColumn.Add("广告名称");
                }
                // The header list is extended from SeniorAndroidMulti_Batch. Under 智能选择 the two
                // labels come first.
                ideaColumn.AddRange(ExportColumnConfig.SeniorAndroidMulti_Batch.ToList());
                if (_TaskCommand.IsCancel)
                {
                    return string.Empty;
                }
                //配置导出的列
                List<SqlColumn> SelectColumn = new List<SqlColumn>();
                SelectColumn.Add(new SqlColumn() { ColumnName = Editor.Domain.EditorDB.JW_SeniorAndroidMulti.Column_TemplateId, TableName = Editor.Domain.EditorDB.JW_SeniorAndroidMulti.TableName });
                SelectColumn.Add(new SqlColumn() { ColumnName = Editor.Domain.EditorDB.JW_SeniorAndroidMulti.Column_JianHuaUserId, TableName = Editor.Domain.EditorDB.JW_SeniorAndroidMulti.TableName });
                foreach (var item in ideaColumn)
                {
                    if (item == "模板id" || item == "广告名称")
                    {
                        continue;
                    }
                    // Every configured SeniorAndroidMulti column is selected after the two fixed
                    // columns, in header order.
                    SelectColumn.Add(new SqlColumn() { ColumnName = item, TableName = Editor.Domain.EditorDB.JW_SeniorAndroidMulti.TableName });
                }
                List<List<long>> splitList = TaskSplitHelper<long>.SplitCollectionsByPer(_SelectedUuid, EditorConfig.TaskCount);
                foreach (var list in splitList)
                {
                    try
                    {
                        List<SqlWhere> whereList = new List<SqlWhere>();
                        SqlWhere whereBottom = Factory.DalFactory.EditorDB.SeniorAndroidMulti.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.JW_SeniorAndroidMulti.Column_TemplateId, list);
                        whereList.Add(whereBottom);
                        DbCommand dbCommand = null;
                        if (this._BatchEditSelectType == EBatchEditSelectType.智能选择)
                        {
                            // The union command is used only under 智能选择, and the plain select is
                            // used for every other value of _BatchEditSelectType.
                            dbCommand = Factory.DalFactory.EditorDB.SeniorAndroidMulti.GetSelectUnionCommand(_DbConnection, whereList, null, null, SelectColumn.ToArray());
                        }
                        else
                        {
                            dbCommand = Factory.DalFactory.EditorDB.SeniorAndroidMulti.GetSelectCommand(_DbConnection, whereList, null, null, SelectColumn.ToArray());
                        }
                        // Rows are read through BSeniorAndroidMulti with the same
                        // cancel-and-dispose callback as the other methods.
                        EditorDB.BSeniorAndroidMulti.GetDataReader(dbCommand, (reader) =>
                        {
                            if (_TaskCommand.IsCancel)
                            {
                                reader.Dispose();
                                return;
                            }
                        });
                        msg = _ExportSB.ToString();
                    }
                    catch (Exception ex)
                    {
                        LogContext.GetLogger().Print.Error(ex);
                    }
                }
                // msg is returned as last set in the loop.
                return msg;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("批量添加下载数据异常", ex);
                return string.Empty;
            }
        }
        #endregion

        #region 高级制作-批量制作苹果多素材下载-SeniorIosMulti
        /// <summary>
        /// 高级制作-批量制作苹果多素材下载-SeniorIosMulti
        /// </summary>
        /// <param name="taskTotalCount">任务总数量</param>
        /// <param name="taskCurrentCount">当前任务序号</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string BatchAddExport_SeniorIosMulti(int taskTotalCount, int taskCurrentCount)
        {
            // The last of the six methods, covering the SeniorIosMulti table with the same column,
            // chunk and cancellation handling as the rest.
            try
            {
                string msg = string.Empty;
                StringBuilder _ExportSB = new StringBuilder();
                //需要导出数据的列（表头显示）
                List<string> ideaColumn = new List<string>();
                if (this._BatchEditSelectType == EBatchEditSelectType.智能选择)
                {
                    ideaColumn.Add("模板id");
                    ideaColumn.Add("广告名称");
                }
                // Columns come from SeniorIosMulti_Batch, placed after the optional 智能选择 labels.
                ideaColumn.AddRange(ExportColumnConfig.SeniorIosMulti_Batch.ToList());
                if (_TaskCommand.IsCancel)
                {
                    return string.Empty;
                }
                //配置导出的列
                List<SqlColumn> SelectColumn = new List<SqlColumn>();
                SelectColumn.Add(new SqlColumn() { ColumnName = Editor.Domain.EditorDB.JW_SeniorIosMulti.Column_TemplateId, TableName = Editor.Domain.EditorDB.JW_SeniorIosMulti.TableName });
                // JianHuaUserId is always the second selected column for SeniorIosMulti, before
                // any configured column.
                SelectColumn.Add(new SqlColumn() { ColumnName = Editor.Domain.EditorDB.JW_SeniorIosMulti.Column_JianHuaUserId, TableName = Editor.Domain.EditorDB.JW_SeniorIosMulti.TableName });
                foreach (var item in ideaColumn)
                {
                    if (item == "模板id" || item == "广告名称")
                    {
                        continue;
                    }
                    SelectColumn.Add(new SqlColumn() { ColumnName = item, TableName = Editor.Domain.EditorDB.JW_SeniorIosMulti.TableName });
                }
                // With no chunks, for example when _SelectedUuid yields none, no SeniorIosMulti
                // query runs.
                List<List<long>> splitList = TaskSplitHelper<long>.SplitCollectionsByPer(_SelectedUuid, EditorConfig.TaskCount);
                foreach (var list in splitList)
                {
                    try
                    {
                        List<SqlWhere> whereList = new List<SqlWhere>();
                        SqlWhere whereBottom = Factory.DalFactory.EditorDB.SeniorIosMulti.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.JW_SeniorIosMulti.Column_TemplateId, list);
                        whereList.Add(whereBottom);
                        DbCommand dbCommand = null;
                        if (this._BatchEditSelectType == EBatchEditSelectType.智能选择)
                        {
                            dbCommand = Factory.DalFactory.EditorDB.SeniorIosMulti.GetSelectUnionCommand(_DbConnection, whereList, null, null, SelectColumn.ToArray());
                        }
                        else
                        {
                            dbCommand = Factory.DalFactory.EditorDB.SeniorIosMulti.GetSelectCommand(_DbConnection, whereList, null, null, SelectColumn.ToArray());
                        }
                        // BSeniorIosMulti executes the command. Cancellation inside the callback
                        // disposes the reader, but the outer loop still continues with later
                        // chunks.
                        EditorDB.BSeniorIosMulti.GetDataReader(dbCommand, (reader) =>
                        {
                            if (_TaskCommand.IsCancel)
                            {
                                reader.Dispose();
                                return;
                            }
                        });
                        // Refreshing msg inside the try means a chunk that throws before this
                        // point leaves the earlier text in place.
                        msg = _ExportSB.ToString();
                    }
                    catch (Exception ex)
                    {
                        LogContext.GetLogger().Print.Error(ex);
                    }
                }
                return msg;
            }
            catch (Exception ex)
            {
                // Failures outside the chunk loop are logged with the batch-download message and
                // give an empty result.
                LogContext.GetLogger().Print.Error("批量添加下载数据异常", ex);
                return string.Empty;
            }
        }
        #endregion
        #endregion



    }
}
