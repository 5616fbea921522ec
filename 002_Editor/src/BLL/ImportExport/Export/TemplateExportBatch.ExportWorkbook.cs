/*
 * Exports the selected records of six tables (hotspot guide, article detail, Android detail, iOS
 * detail, header atlas and goods card sub chain) as delimited text for batch editing, with one
 * method per table and the same shape in each. Each method builds a header list from
 * ExportColumnConfig, putting two delete-control entries first when _BatchEditSelectType is
 * QualifyTransfer, and checks _TaskCommand for cancellation. It then queries id, articleId and the
 * configured columns for groups of _SelectedUuid through DalFactory.EditorDB and reads the rows
 * through a GetDataReader callback. Each row becomes one line whose cells follow the header order
 * and are joined with ♂, collected in one StringBuilder per call. An error inside one id group is
 * logged and that group is skipped; an error outside the group loop is logged and the method
 * returns an empty string.
 */
using App.Logging;
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.Common;
using Newtonsoft.Json;
using Editor.Domain;
using Editor.Domain.SQL;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.BLL.Factory;
using Editor.BLL.EditorDB;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using static Editor.Domain.Common.TaskHelper;
using static Editor.Domain.Common.TaskCommand;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;

namespace Editor.BLL.ImportExport.Export
{
    /// <summary>
    /// 模板导出
    /// </summary>
    public partial class TemplateExportBatch
    {
        /// <summary>
        /// 高级热点导购数据导出
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="curPageIndex"></param>
        /// <returns></returns>
        private string ExportWorkbook_SeniorHotspotGuide(int pageCount, int curPageIndex)
        {
            // The outer try covers setup and the whole group loop; an exception that reaches it is
            // logged and the method returns an empty string, dropping any lines already built.
            try
            {
                // result holds the builder's text as of the last id group that finished without
                // error, and stays empty if no group completes.
                string result = string.Empty;
                // A single builder per call gathers the lines of every id group, so later groups
                // append after earlier ones instead of replacing them.
                StringBuilder _ExportSB = new StringBuilder();
                //除去13#剩余的表头
                List<string> IdeaColumn = new List<string>();
                // In QualifyTransfer mode the two delete-control names go first, so every line
                // starts with those two cells, followed by the configured columns in
                // ExportColumnConfig order.
                if (_BatchEditSelectType == EBatchEditSelectType.QualifyTransfer)
                {
                    IdeaColumn.Add("gdIsAllDeleteRow");//是否全部删除
                    IdeaColumn.Add("gdDeleteRow");//要删除的行号 
                }
                // The order of this list fixes the cell order of every output line: slot i of the
                // row array always holds the value for IdeaColumn[i].
                IdeaColumn.AddRange(ExportColumnConfig.SeniorHotspotGuide_Batch);
                #region  检测事件
                // Cancellation is checked once, before any query; a cancel raised while the groups
                // are being read does not stop the loop below.
                if (_TaskCommand.IsCancel)
                {
                    return string.Empty;
                }
                #endregion
                #region  获取表格样式
                // id and articleId are always selected first, whatever the configured list holds;
                // names are not de-duplicated, so a configured id or articleId is added to the
                // select list a second time.
                List<SqlColumn> _SelectColumn = new List<SqlColumn>();
                _SelectColumn.Add(new SqlColumn { ColumnName = "id", TableName = JW_SeniorHotspotGuide.TableName });
                _SelectColumn.Add(new SqlColumn { ColumnName = "articleId", TableName = JW_SeniorHotspotGuide.TableName });
                foreach (var item in IdeaColumn)
                {
                    // The two delete-control names are kept out of the select list, but the row
                    // loop below still reads every IdeaColumn name from the reader, these two
                    // included.
                    if (item == "gdIsAllDeleteRow" || item == "gdDeleteRow")
                    {
                        continue;
                    }
                    _SelectColumn.Add(new SqlColumn { ColumnName = item, TableName = JW_SeniorHotspotGuide.TableName });
                }
                #endregion
                // _SelectedUuid is broken into id groups whose size is governed by
                // EditorConfig.TaskCount, and each group gets its own query; if the split yields
                // no groups, the method returns the empty string it started with.
                var qIdList = TaskSplitHelper<long>.SplitCollectionsByPer(_SelectedUuid, EditorConfig.TaskCount);
                foreach (var idList in qIdList)
                {
                    // Each group has its own try, so an error in one group is logged and the next
                    // group still runs; lines that group appended before failing stay in the
                    // builder.
                    try
                    {
                        List<SqlWhere> ConvertSqlWhere = new List<SqlWhere>();
                        // The condition limits the query to rows whose id is in the current group,
                        // and it is the only entry in the where list.
                        var sqlRange = DalFactory.EditorDB.SeniorHotspotGuide.GetWhereContain(ESqlConnectionSign.With, "id", idList);
                        ConvertSqlWhere.Add(sqlRange);
                        // QualifyTransfer mode builds a union command and every other mode a plain
                        // select; both get the same connection, where list and column array.
                        DbCommand TselectCommand = null;
                        //是否可能超过31列 只能采用联合方式
                        if (_BatchEditSelectType == EBatchEditSelectType.QualifyTransfer)
                        {
                            TselectCommand = DalFactory.EditorDB.SeniorHotspotGuide.GetSelectUnionCommand(_DbConnection, ConvertSqlWhere, null, null, _SelectColumn.ToArray());
                        }
                        else
                        {
                            TselectCommand = DalFactory.EditorDB.SeniorHotspotGuide.GetSelectCommand(_DbConnection, ConvertSqlWhere, null, null, _SelectColumn.ToArray());
                        }
                        // The callback receives the reader and turns its current row into one
                        // output line appended to the shared builder.
                        BSeniorHotspotGuide.GetDataReader(TselectCommand, (reader) =>
                        {
                            // A fresh array per row, sized to IdeaColumn.Count, keeps each line's
                            // cell count equal to the header count.
                            string[] ColumnValueArray = new string[IdeaColumn.Count];
                            #region  逐行追加数据
                            int startIndex = 0;
                            foreach (var xitem in IdeaColumn)
                            {
                                // The two image split entries are matched without regard to case
                                // but read under their literal column names, so a config entry
                                // spelled with other casing still reads imageSplit1Json or
                                // imageSplit3Json.
                                if (xitem.Equals("imageSplit1Json", StringComparison.OrdinalIgnoreCase))
                                {
                                    //图1
                                    ColumnValueArray[startIndex] = reader["imageSplit1Json"].ToString();
                                }
                                else if (xitem.Equals("imageSplit3Json", StringComparison.OrdinalIgnoreCase))
                                {
                                    //图2
                                    ColumnValueArray[startIndex] = reader["imageSplit3Json"].ToString();
                                }
                                else
                                {
                                    // Every other header is read from the column of the same name;
                                    // a database null becomes an empty cell because
                                    // DBNull.ToString returns an empty string.
                                    ColumnValueArray[startIndex] = reader[xitem].ToString();
                                }
                                // The index moves once per header, so the array fills strictly in
                                // header order.
                                startIndex += 1;
                            }
                            // Cells are joined with ♂, so three cells a, b and c give the line
                            // a♂b♂c.
                            string line = String.Join("♂", ColumnValueArray);
                            // AppendLine ends each row with the environment newline, so the text
                            // holds one row per line and ends with a newline once any row exists.
                            _ExportSB.AppendLine(line);
                            #endregion
                        }
                        );
                        // A snapshot is taken after each group that succeeds. If the last group
                        // fails, result keeps the text from the group before it, while lines from
                        // a failed group in the middle still appear in later snapshots.
                        result = _ExportSB.ToString();
                    }
                    catch (Exception ex)
                    {
                        // The group error is logged without a message and the loop continues with
                        // the next group.
                        LogContext.GetLogger().Print.Error(ex);
                    }
                }
                // Returns every line gathered so far, or an empty string when no row was read.
                return result;
            }
            catch(Exception ex)
            {
                // All six methods here log this same message for failures outside the group loop,
                // so the log text alone does not show which table failed.
                LogContext.GetLogger().Print.Error("示例商户数据获取报错", ex);
                return string.Empty;
            }
           
        }

        /// <summary>
        /// 高级文章详情数据导出
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="curPageIndex"></param>
        /// <returns></returns>
        private string ExportWorkbook_SeniorArticleDetail(int pageCount, int curPageIndex)
        {
            try
            {
                // Follows the same flow as the hotspot guide export, against the article detail
                // table and its own configured column list.
                string result = string.Empty;
                StringBuilder _ExportSB = new StringBuilder();
                //除去13#剩余的表头
                List<string> IdeaColumn = new List<string>();
                // The two delete-control cells lead each line only in QualifyTransfer mode, so the
                // cell count per line differs by two between modes.
                if (_BatchEditSelectType == EBatchEditSelectType.QualifyTransfer)
                {
                    IdeaColumn.Add("gdIsAllDeleteRow");//是否全部删除
                    IdeaColumn.Add("gdDeleteRow");//要删除的行号 
                }
                // With a configured list of five columns, for example, lines carry five cells in
                // plain mode and seven in QualifyTransfer mode.
                IdeaColumn.AddRange(ExportColumnConfig.SeniorArticleDetail_Batch);
                #region  检测事件
                // A cancelled task returns the same empty string as a failed export, so the caller
                // cannot tell the two apart from the return value alone.
                if (_TaskCommand.IsCancel)
                {
                    return string.Empty;
                }
                #endregion
                #region  获取表格样式
                // The select list always starts with id and articleId, but the output lines carry
                // them only if the configured list also names them.
                List<SqlColumn> _SelectColumn = new List<SqlColumn>();
                _SelectColumn.Add(new SqlColumn { ColumnName = "id", TableName = JW_SeniorArticleDetail.TableName });
                _SelectColumn.Add(new SqlColumn { ColumnName = "articleId", TableName = JW_SeniorArticleDetail.TableName });
                foreach (var item in IdeaColumn)
                {
                    if (item == "gdIsAllDeleteRow" || item == "gdDeleteRow")
                    {
                        continue;
                    }
                    _SelectColumn.Add(new SqlColumn { ColumnName = item, TableName = JW_SeniorArticleDetail.TableName });
                }
                #endregion
                // Grouping uses the same EditorConfig.TaskCount setting as the other exports in
                // this class part.
                var qIdList = TaskSplitHelper<long>.SplitCollectionsByPer(_SelectedUuid, EditorConfig.TaskCount);
                foreach (var idList in qIdList)
                {
                    try
                    {
                        List<SqlWhere> ConvertSqlWhere = new List<SqlWhere>();
                        // GetWhereContain builds the id condition for this group, passing
                        // ESqlConnectionSign.With as the connection sign.
                        var sqlRange = DalFactory.EditorDB.SeniorArticleDetail.GetWhereContain(ESqlConnectionSign.With, "id", idList);
                        ConvertSqlWhere.Add(sqlRange);
                        DbCommand TselectCommand = null;
                        //是否可能超过31列 只能采用联合方式
                        if (_BatchEditSelectType == EBatchEditSelectType.QualifyTransfer)
                        {
                            // The union command gets exactly the same where list and columns as
                            // the plain select; only the command builder differs between modes.
                            TselectCommand = DalFactory.EditorDB.SeniorArticleDetail.GetSelectUnionCommand(_DbConnection, ConvertSqlWhere, null, null, _SelectColumn.ToArray());
                        }
                        else
                        {
                            TselectCommand = DalFactory.EditorDB.SeniorArticleDetail.GetSelectCommand(_DbConnection, ConvertSqlWhere, null, null, _SelectColumn.ToArray());
                        }
                        // Lines are appended from inside the callback, so _ExportSB grows while
                        // the reader is consumed, before GetDataReader returns.
                        BSeniorArticleDetail.GetDataReader(TselectCommand, (reader) =>
                        {
                            string[] ColumnValueArray = new string[IdeaColumn.Count];
                            #region  逐行追加数据
                            int startIndex = 0;
                            foreach (var xitem in IdeaColumn)
                            {
                                // Each articleSplit JSON column from 2 to 7 is copied as its
                                // stored JSON text, exactly as the final else copies any other
                                // column; none of them is parsed.
                                if (xitem.Equals("articleSplit2Json", StringComparison.OrdinalIgnoreCase))
                                {
                                    //返回JSON
                                    ColumnValueArray[startIndex] = reader[xitem].ToString();
                                }
                                else if (xitem.Equals("articleSplit3Json", StringComparison.OrdinalIgnoreCase))
                                {
                                    //返回JSON
                                    ColumnValueArray[startIndex] = reader[xitem].ToString();
                                }
                                else if (xitem.Equals("articleSplit4Json", StringComparison.OrdinalIgnoreCase))
                                {
                                    //返回JSON
                                    ColumnValueArray[startIndex] = reader[xitem].ToString();
                                }
                                else if (xitem.Equals("articleSplit5Json", StringComparison.OrdinalIgnoreCase))
                                {
                                    //返回JSON
                                    ColumnValueArray[startIndex] = reader[xitem].ToString();
                                }
                                else if (xitem.Equals("articleSplit6Json", StringComparison.OrdinalIgnoreCase))
                                {
                                    //返回JSON
                                    ColumnValueArray[startIndex] = reader[xitem].ToString();
                                }
                                else if (xitem.Equals("articleSplit7Json", StringComparison.OrdinalIgnoreCase))
                                {
                                    //返回JSON
                                    ColumnValueArray[startIndex] = reader[xitem].ToString();
                                }
                                else
                                {
                                    // Headers without a named branch are read by name; a name
                                    // missing from the result set makes the reader throw, and the
                                    // group's catch handles it.
                                    ColumnValueArray[startIndex] = reader[xitem].ToString();
                                }
                                startIndex += 1;
                            }
                            // ♂ is the only separator between cells, and values are inserted as
                            // they are stored.
                            string line = String.Join("♂", ColumnValueArray);
                            _ExportSB.AppendLine(line);
                            #endregion
                        }
                        );
                        // The snapshot includes the rows of every earlier group, not just this
                        // one.
                        result = _ExportSB.ToString();
                    }
                    catch (Exception ex)
                    {
                        // Logging here lets the remaining groups still run after a failure.
                        LogContext.GetLogger().Print.Error(ex);
                    }
                }
                return result;
            }
            catch(Exception ex)
            {
                // Errors raised before the loop, such as a failure while reading
                // ExportColumnConfig, end up here and give an empty result.
                LogContext.GetLogger().Print.Error("示例商户数据获取报错", ex);
                return string.Empty;
            }
           
        }

        /// <summary>
        /// 高级安卓下载数据导出
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="curPageIndex"></param>
        /// <returns></returns>
        private string ExportWorkbook_SeniorAndroidDetail(int pageCount, int curPageIndex)
        {
            try
            {
                string result = string.Empty;
                StringBuilder _ExportSB = new StringBuilder();
                //除去13#剩余的表头
                List<string> IdeaColumn = new List<string>();
                if (_BatchEditSelectType == EBatchEditSelectType.QualifyTransfer)
                {
                    IdeaColumn.Add("gdIsAllDeleteRow");//是否全部删除
                    IdeaColumn.Add("gdDeleteRow");//要删除的行号 
                }
                // The Android detail headers come from SeniorAndroidDetail_Batch, after the
                // optional delete-control pair.
                IdeaColumn.AddRange(ExportColumnConfig.SeniorAndroidDetail_Batch);
                #region  检测事件
                // Cancellation is checked after the header list is built but before the select
                // list or any query.
                if (_TaskCommand.IsCancel)
                {
                    return string.Empty;
                }
                #endregion
                #region  获取表格样式
                List<SqlColumn> _SelectColumn = new List<SqlColumn>();
                _SelectColumn.Add(new SqlColumn { ColumnName = "id", TableName = JW_SeniorAndroidDetail.TableName });
                _SelectColumn.Add(new SqlColumn { ColumnName = "articleId", TableName = JW_SeniorAndroidDetail.TableName });
                // Each configured header except the delete-control pair becomes a selected column
                // of the Android detail table.
                foreach (var item in IdeaColumn)
                {
                    if (item == "gdIsAllDeleteRow" || item == "gdDeleteRow")
                    {
                        continue;
                    }
                    _SelectColumn.Add(new SqlColumn { ColumnName = item, TableName = JW_SeniorAndroidDetail.TableName });
                }
                #endregion
                // Each id group below issues one database query on the shared _DbConnection.
                var qIdList = TaskSplitHelper<long>.SplitCollectionsByPer(_SelectedUuid, EditorConfig.TaskCount);
                foreach (var idList in qIdList)
                {
                    try
                    {
                        List<SqlWhere> ConvertSqlWhere = new List<SqlWhere>();
                        var sqlRange = DalFactory.EditorDB.SeniorAndroidDetail.GetWhereContain(ESqlConnectionSign.With, "id", idList);
                        ConvertSqlWhere.Add(sqlRange);
                        DbCommand TselectCommand = null;
                        //是否可能超过31列 只能采用联合方式
                        if (_BatchEditSelectType == EBatchEditSelectType.QualifyTransfer)
                        {
                            // The union form is used in QualifyTransfer mode, the only mode in
                            // which the delete-control pair is put at the head of IdeaColumn.
                            TselectCommand = DalFactory.EditorDB.SeniorAndroidDetail.GetSelectUnionCommand(_DbConnection, ConvertSqlWhere, null, null, _SelectColumn.ToArray());
                        }
                        else
                        {
                            TselectCommand = DalFactory.EditorDB.SeniorAndroidDetail.GetSelectCommand(_DbConnection, ConvertSqlWhere, null, null, _SelectColumn.ToArray());
                        }
                        // Each row produces exactly one line, whatever the row contains.
                        BSeniorAndroidDetail.GetDataReader(TselectCommand, (reader) =>
                        {
                            string[] ColumnValueArray = new string[IdeaColumn.Count];
                            #region  逐行追加数据
                            int startIndex = 0;
                            foreach (var xitem in IdeaColumn)
                            {
                                // androidMappingJson is exported as its stored JSON text,
                                // unparsed, just like any other column.
                                if (xitem.Equals("androidMappingJson", StringComparison.OrdinalIgnoreCase))
                                {
                                    //返回JSON
                                    ColumnValueArray[startIndex] = reader[xitem].ToString();
                                }
                                else
                                {
                                    ColumnValueArray[startIndex] = reader[xitem].ToString();
                                }
                                startIndex += 1;
                            }
                            string line = String.Join("♂", ColumnValueArray);
                            _ExportSB.AppendLine(line);
                            #endregion
                        }
                        );
                        // Because the snapshot is overwritten each time, only the final value of
                        // result matters when the loop ends.
                        result = _ExportSB.ToString();
                    }
                    catch (Exception ex)
                    {
                        LogContext.GetLogger().Print.Error(ex);
                    }
                }
                return result;
            }
            catch(Exception ex)
            {
                LogContext.GetLogger().Print.Error("示例商户数据获取报错", ex);
                return string.Empty;
            }
           
        }

        /// <summary>
        /// 高级iOS下载数据导出
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="curPageIndex"></param>
        /// <returns></returns>
        private string ExportWorkbook_SeniorIosDetail(int pageCount, int curPageIndex)
        {
            try
            {
                string result = string.Empty;
                StringBuilder _ExportSB = new StringBuilder();
                //除去13#剩余的表头
                List<string> IdeaColumn = new List<string>();
                if (_BatchEditSelectType == EBatchEditSelectType.QualifyTransfer)
                {
                    IdeaColumn.Add("gdIsAllDeleteRow");//是否全部删除
                    IdeaColumn.Add("gdDeleteRow");//要删除的行号 
                }
                // The iOS detail headers come from SeniorIosDetail_Batch and follow the same
                // layout rules as the Android export.
                IdeaColumn.AddRange(ExportColumnConfig.SeniorIosDetail_Batch);
                #region  检测事件
                if (_TaskCommand.IsCancel)
                {
                    return string.Empty;
                }
                #endregion
                #region  获取表格样式
                List<SqlColumn> _SelectColumn = new List<SqlColumn>();
                _SelectColumn.Add(new SqlColumn { ColumnName = "id", TableName = JW_SeniorIosDetail.TableName });
                _SelectColumn.Add(new SqlColumn { ColumnName = "articleId", TableName = JW_SeniorIosDetail.TableName });
                foreach (var item in IdeaColumn)
                {
                    if (item == "gdIsAllDeleteRow" || item == "gdDeleteRow")
                    {
                        continue;
                    }
                    // Columns are tied to the iOS detail table name so the generated select refers
                    // to that table.
                    _SelectColumn.Add(new SqlColumn { ColumnName = item, TableName = JW_SeniorIosDetail.TableName });
                }
                #endregion
                var qIdList = TaskSplitHelper<long>.SplitCollectionsByPer(_SelectedUuid, EditorConfig.TaskCount);
                foreach (var idList in qIdList)
                {
                    try
                    {
                        List<SqlWhere> ConvertSqlWhere = new List<SqlWhere>();
                        // Ids not found in the table produce no line, so the output can have fewer
                        // lines than there are selected ids.
                        var sqlRange = DalFactory.EditorDB.SeniorIosDetail.GetWhereContain(ESqlConnectionSign.With, "id", idList);
                        ConvertSqlWhere.Add(sqlRange);
                        DbCommand TselectCommand = null;
                        //是否可能超过31列 只能采用联合方式
                        if (_BatchEditSelectType == EBatchEditSelectType.QualifyTransfer)
                        {
                            TselectCommand = DalFactory.EditorDB.SeniorIosDetail.GetSelectUnionCommand(_DbConnection, ConvertSqlWhere, null, null, _SelectColumn.ToArray());
                        }
                        else
                        {
                            TselectCommand = DalFactory.EditorDB.SeniorIosDetail.GetSelectCommand(_DbConnection, ConvertSqlWhere, null, null, _SelectColumn.ToArray());
                        }
                        // The reader callback shares IdeaColumn and _ExportSB with the enclosing
                        // method through the closure.
                        BSeniorIosDetail.GetDataReader(TselectCommand, (reader) =>
                        {
                            string[] ColumnValueArray = new string[IdeaColumn.Count];
                            #region  逐行追加数据
                            int startIndex = 0;
                            foreach (var xitem in IdeaColumn)
                            {
                                // iosMappingJson is written as raw JSON text without parsing, like
                                // any other column.
                                if (xitem.Equals("iosMappingJson", StringComparison.OrdinalIgnoreCase))
                                {
                                    //返回JSON
                                    ColumnValueArray[startIndex] = reader[xitem].ToString();
                                }
                                else
                                {
                                    ColumnValueArray[startIndex] = reader[xitem].ToString();
                                }
                                startIndex += 1;
                            }
                            string line = String.Join("♂", ColumnValueArray);
                            _ExportSB.AppendLine(line);
                            #endregion
                        }
                        );
                        // After the last group, result holds the lines of every group in group
                        // order.
                        result = _ExportSB.ToString();
                    }
                    catch (Exception ex)
                    {
                        LogContext.GetLogger().Print.Error(ex);
                    }
                }
                return result;
            }
            catch(Exception ex)
            {
                // Failures outside the group loop are logged and yield an empty export for the
                // whole call.
                LogContext.GetLogger().Print.Error("示例商户数据获取报错", ex);
                return string.Empty;
            }
           
        }

        /// <summary>
        /// 高级头部图集数据导出
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="curPageIndex"></param>
        /// <returns></returns>
        private string ExportWorkbook_SeniorHeaderAtlas(int pageCount, int curPageIndex)
        {
            try
            {
                string result = string.Empty;
                StringBuilder _ExportSB = new StringBuilder();
                //除去13#剩余的表头
                List<string> IdeaColumn = new List<string>();
                if (_BatchEditSelectType == EBatchEditSelectType.QualifyTransfer)
                {
                    IdeaColumn.Add("gdIsAllDeleteRow");//是否全部删除
                    IdeaColumn.Add("gdDeleteRow");//要删除的行号 
                }
                // The header atlas export is the one method here that turns stored JSON into
                // display values instead of writing the JSON as is.
                IdeaColumn.AddRange(ExportColumnConfig.SeniorHeaderAtlas_Batch);
                #region  检测事件
                if (_TaskCommand.IsCancel)
                {
                    return string.Empty;
                }
                #endregion
                #region  获取表格样式
                List<SqlColumn> _SelectColumn = new List<SqlColumn>();
                _SelectColumn.Add(new SqlColumn { ColumnName = "id", TableName = JW_SeniorHeaderAtlas.TableName });
                _SelectColumn.Add(new SqlColumn { ColumnName = "articleId", TableName = JW_SeniorHeaderAtlas.TableName });
                foreach (var item in IdeaColumn)
                {
                    if (item == "gdIsAllDeleteRow" || item == "gdDeleteRow")
                    {
                        continue;
                    }
                    // The header names themselves are selected; the JSON columns read in the row
                    // loop below are not added to this list.
                    _SelectColumn.Add(new SqlColumn { ColumnName = item, TableName = JW_SeniorHeaderAtlas.TableName });
                }
                #endregion
                var qIdList = TaskSplitHelper<long>.SplitCollectionsByPer(_SelectedUuid, EditorConfig.TaskCount);
                foreach (var idList in qIdList)
                {
                    try
                    {
                        List<SqlWhere> ConvertSqlWhere = new List<SqlWhere>();
                        var sqlRange = DalFactory.EditorDB.SeniorHeaderAtlas.GetWhereContain(ESqlConnectionSign.With, "id", idList);
                        ConvertSqlWhere.Add(sqlRange);
                        DbCommand TselectCommand = null;
                        //是否可能超过31列 只能采用联合方式
                        if (_BatchEditSelectType == EBatchEditSelectType.QualifyTransfer)
                        {
                            TselectCommand = DalFactory.EditorDB.SeniorHeaderAtlas.GetSelectUnionCommand(_DbConnection, ConvertSqlWhere, null, null, _SelectColumn.ToArray());
                        }
                        else
                        {
                            TselectCommand = DalFactory.EditorDB.SeniorHeaderAtlas.GetSelectCommand(_DbConnection, ConvertSqlWhere, null, null, _SelectColumn.ToArray());
                        }
                        // The row callback below reads some cells from companion columns whose
                        // names end in Json instead of the header's own name.
                        BSeniorHeaderAtlas.GetDataReader(TselectCommand, (reader) =>
                        {
                            string[] ColumnValueArray = new string[IdeaColumn.Count];
                            #region  逐行追加数据
                            int startIndex = 0;
                            foreach (var xitem in IdeaColumn)
                            {
                                // The headerAtlas1Img cell is filled from the headerAtlas1ImgJson
                                // column: the stored JSON is read as a PhoneScreen and only its
                                // displayImg goes into the cell.
                                if (xitem.Equals("headerAtlas1Img", StringComparison.OrdinalIgnoreCase))
                                {
                                    //图片
                                    var headerimage = reader["headerAtlas1ImgJson"];
                                    // A null or DBNull value gives an empty cell. startIndex must
                                    // be advanced here because continue skips the shared increment
                                    // at the end of the loop; without it, the next header's value
                                    // would overwrite this slot and the last slot would stay
                                    // empty.
                                    if (headerimage == null || headerimage is DBNull)
                                    {
                                        ColumnValueArray[startIndex] = string.Empty;
                                        startIndex += 1;
                                        continue;
                                    }
                                    // A JSON error is not caught inside the callback; it leaves
                                    // the row unfinished and is handled by the group's catch.
                                    PhoneScreen mPhoneScreen = JsonConvert.DeserializeObject<PhoneScreen>(headerimage.ToString());
                                    ColumnValueArray[startIndex] = mPhoneScreen.displayImg;
                                }
                                else if (xitem.Equals("refImage", StringComparison.OrdinalIgnoreCase))
                                {
                                    //参考图
                                    var refimage = reader["refImageJson"];
                                    // refImage works the same way: it reads refImageJson, empties
                                    // the cell on null or DBNull, and otherwise keeps only the
                                    // PhoneScreen displayImg.
                                    if (refimage == null || refimage is DBNull)
                                    {
                                        ColumnValueArray[startIndex] = string.Empty;
                                        startIndex += 1;
                                        continue;
                                    }
                                    PhoneScreen mPhoneScreen = JsonConvert.DeserializeObject<PhoneScreen>(refimage.ToString());
                                    ColumnValueArray[startIndex] = mPhoneScreen.displayImg;
                                }
                                else if (xitem.Equals("refPosition", StringComparison.OrdinalIgnoreCase))
                                {
                                    //位置
                                    var refimage = reader["refPositionJson"];
                                    // A null reference for refPositionJson gives an empty cell,
                                    // with the same manual index advance before continue.
                                    if (refimage == null)
                                    {
                                        ColumnValueArray[startIndex] = string.Empty;
                                        startIndex += 1;
                                        continue;
                                    }
                                    // The position JSON is read as an array of RefPosition
                                    // entries.
                                    RefPosition[] mRefPosition = JsonConvert.DeserializeObject<RefPosition[]>(refimage.ToString());
                                    List<string> Positionresult = new List<string>();
                                    // When deserialization yields null, the list stays empty and
                                    // the cell becomes an empty string.
                                    if (mRefPosition != null)
                                    {
                                        foreach (var titem in mRefPosition)
                                        {
                                            // Each position becomes top+left; top 10 and left 20
                                            // give 10+20.
                                            Positionresult.Add(titem.top + "+" + titem.left + "");
                                        }
                                    }
                                    // Positions are joined with ♀ so they stay inside a single
                                    // ♂-separated cell; positions (10, 20) and (5, 7) give
                                    // 10+20♀5+7.
                                    ColumnValueArray[startIndex] = String.Join("♀", Positionresult);
                                }
                                else
                                {
                                    // Headers without special handling keep their stored text
                                    // value.
                                    ColumnValueArray[startIndex] = reader[xitem].ToString();
                                }
                                startIndex += 1;
                            }
                            string line = String.Join("♂", ColumnValueArray);
                            _ExportSB.AppendLine(line);
                            #endregion
                        }
                        );
                        // Lines from JSON-derived cells are stored the same way as plain ones, so
                        // the output format stays one row per line.
                        result = _ExportSB.ToString();
                    }
                    catch (Exception ex)
                    {
                        LogContext.GetLogger().Print.Error(ex);
                    }
                }
                return result;
            }
            catch(Exception ex)
            {
                LogContext.GetLogger().Print.Error("示例商户数据获取报错", ex);
                return string.Empty;
            }
           
        }

        /// <summary>
        /// 高级商品卡子链数据导出
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="curPageIndex"></param>
        /// <returns></returns>
        private string ExportWorkbook_SeniorGoodsCardSubChain(int pageCount, int curPageIndex)
        {
            try
            {
                string result = string.Empty;
                StringBuilder _ExportSB = new StringBuilder();
                //除去13#剩余的表头
                List<string> IdeaColumn = new List<string>();
                if (_BatchEditSelectType == EBatchEditSelectType.QualifyTransfer)
                {
                    IdeaColumn.Add("gdIsAllDeleteRow");//是否全部删除
                    IdeaColumn.Add("gdDeleteRow");//要删除的行号 
                }
                // The goods card sub chain headers come from SeniorGoodsCardSubChain_Batch, after
                // the optional delete-control pair.
                IdeaColumn.AddRange(ExportColumnConfig.SeniorGoodsCardSubChain_Batch);
                #region  检测事件
                // As in the other exports, this is the only cancellation point in the method.
                if (_TaskCommand.IsCancel)
                {
                    return string.Empty;
                }
                #endregion
                #region  获取表格样式
                List<SqlColumn> _SelectColumn = new List<SqlColumn>();
                _SelectColumn.Add(new SqlColumn { ColumnName = "id", TableName = JW_SeniorGoodsCardSubChain.TableName });
                _SelectColumn.Add(new SqlColumn { ColumnName = "articleId", TableName = JW_SeniorGoodsCardSubChain.TableName });
                foreach (var item in IdeaColumn)
                {
                    if (item == "gdIsAllDeleteRow" || item == "gdDeleteRow")
                    {
                        continue;
                    }
                    _SelectColumn.Add(new SqlColumn { ColumnName = item, TableName = JW_SeniorGoodsCardSubChain.TableName });
                }
                #endregion
                // Ids are queried group by group, and lines keep the order of the groups and of
                // the rows each query returns.
                var qIdList = TaskSplitHelper<long>.SplitCollectionsByPer(_SelectedUuid, EditorConfig.TaskCount);
                foreach (var idList in qIdList)
                {
                    try
                    {
                        List<SqlWhere> ConvertSqlWhere = new List<SqlWhere>();
                        var sqlRange = DalFactory.EditorDB.SeniorGoodsCardSubChain.GetWhereContain(ESqlConnectionSign.With, "id", idList);
                        ConvertSqlWhere.Add(sqlRange);
                        DbCommand TselectCommand = null;
                        //是否可能超过31列 只能采用联合方式
                        if (_BatchEditSelectType == EBatchEditSelectType.QualifyTransfer)
                        {
                            // Union mode is chosen by the same QualifyTransfer test that decides
                            // whether the delete-control pair leads the header list.
                            TselectCommand = DalFactory.EditorDB.SeniorGoodsCardSubChain.GetSelectUnionCommand(_DbConnection, ConvertSqlWhere, null, null, _SelectColumn.ToArray());
                        }
                        else
                        {
                            TselectCommand = DalFactory.EditorDB.SeniorGoodsCardSubChain.GetSelectCommand(_DbConnection, ConvertSqlWhere, null, null, _SelectColumn.ToArray());
                        }
                        BSeniorGoodsCardSubChain.GetDataReader(TselectCommand, (reader) =>
                        {
                            string[] ColumnValueArray = new string[IdeaColumn.Count];
                            #region  逐行追加数据
                            int startIndex = 0;
                            foreach (var xitem in IdeaColumn)
                            {
                                // mAgingDownJson is exported as its stored JSON text, unparsed.
                                if (xitem.Equals("mAgingDownJson", StringComparison.OrdinalIgnoreCase))
                                {
                                    //返回JSON
                                    ColumnValueArray[startIndex] = reader[xitem].ToString();
                                }
                                else
                                {
                                    ColumnValueArray[startIndex] = reader[xitem].ToString();
                                }
                                startIndex += 1;
                            }
                            // Each line has as many ♂ separators as there are headers minus one.
                            string line = String.Join("♂", ColumnValueArray);
                            _ExportSB.AppendLine(line);
                            #endregion
                        }
                        );
                        // This snapshot becomes the return value if no later group succeeds.
                        result = _ExportSB.ToString();
                    }
                    catch (Exception ex)
                    {
                        // A failing group is logged and skipped, and the export goes on with the
                        // remaining ids.
                        LogContext.GetLogger().Print.Error(ex);
                    }
                }
                return result;
            }
            catch(Exception ex)
            {
                // The empty string returned here is the same value a cancelled or empty export
                // returns.
                LogContext.GetLogger().Print.Error("示例商户数据获取报错", ex);
                return string.Empty;
            }
           
        }
    }
}
