/*
 * Turns the selected rows of three senior supremacy tables into export text, one line per row, and
 * builds per-column value lists for many other senior models. Each Export*_Batch method first
 * builds the ordered column list and then splits _SelectedUuid into groups. It queries each group
 * with a union or a plain select, chosen by _BatchEditSelectType, and fills a model from every
 * reader row. That model is turned into a value list by a _GetFillRow or _GetFillRow_Complete
 * method, and the line is appended to one shared StringBuilder. The _GetFillRow methods map each
 * requested column to a text looked up with _DbKey and passed through
 * _StringReference.GetReference. Instance state such as _BatchEditSelectType, _TaskCommand,
 * _SelectedUuid, _DbConnection, _DbKey, _ExportHelper and _StringReference is only read here, and
 * failures are logged rather than thrown.
 */
using App.Logging;
using Editor.Domain;
using Jw.Common.Const;
using Editor.Domain.Common;
using Jw.Common.Extensions;
using Jw.Common.ModelHelper;
using Jw.Common.TaskHelper;
using JwEncrypt;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using Jw.Common.Helper;
using Editor.Domain.Common.StringCache;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;

namespace Editor.BLL.ImportExport.Export
{
    /// <summary>
    /// 模板导出批量处理帮助类
    /// </summary>
    public partial class TemplateExportBatch
    {
        /// <summary>
		/// 高级导航优势批量
		/// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] private String ExportSeniorNavigationSupremacy_Batch(Int32 _TaskTotalCount, Int32 _TaskCurrentCount)
        {
            // The outer try turns any failure outside the per-group and per-row handlers, such as
            // one while building the column lists, into a logged error and an empty result.
            try
            {
                // Holds the latest snapshot of _ExportSB; it stays empty when no group finishes
                // its query, so the caller then gets an empty string.
                String LocalString = string.Empty;
                //将生成的SQL保存在这个字符串中
                var _ExportSB = new StringBuilder();

                //当前操作表的列名
                List<String> IdeaColumn = new List<string>();
                //如果是根据查询结果进行批量操作,添加原文和译文两列.为什么添加这两列
                //因为当查询的时候我们设置了需要查询多语言表 然后需要将所有的语言合并在一起 因此如果查询到其他语言的文本

                //这个时候原文有多个 必须都获取出来 因此才使用group_concat合并两列.
                if (_BatchEditSelectType == EBatchEditSelectType.SQLListSelectRow)
                {
                    // In SQLListSelectRow mode the two text names go first, so the row builder
                    // sees them at positions 0 and 1, ahead of the configured columns. Example: if
                    // the configured list were Name, Url, IdeaColumn becomes RelativeText,
                    // LanguageText, Name, Url; in any other mode it is just Name, Url.
                    IdeaColumn.Add("RelativeText");
                    IdeaColumn.Add("LanguageText");
                }

                // The configured columns follow any text names; this same IdeaColumn list is
                // passed unchanged to the row builder for every row, so its order fixes the order
                // of values in each output line.
                IdeaColumn.AddRange(ExportColumnConfig.SeniorNavigationSupremacy_Batch);

                // Cancellation is checked only here, once, before any query runs; a cancel raised
                // later does not stop the group loop below.
                if (_TaskCommand.IsCancel)
                {
                    return string.Empty;
                }

                //查询的列
                List<SqlColumn> _SelectColumn = new List<SqlColumn>();
                // Id and TypeId are always selected first, whether or not the configuration lists
                // them; Id is also the column the group filter matches on.
                _SelectColumn.Add(new SqlColumn() { ColumnName = "Id", TableName = Editor.Domain.EditorDB.JW_SeniorNavigationSupremacy.TableName });
                _SelectColumn.Add(new SqlColumn() { ColumnName = "TypeId", TableName = Editor.Domain.EditorDB.JW_SeniorNavigationSupremacy.TableName });
                foreach (String _Column in IdeaColumn)
                {
                    // The two text names are kept out of the table column list and exist only in
                    // IdeaColumn for the row builder. With the example above the select list is
                    // Id, TypeId, Name, Url in both modes.
                    if (_Column == "RelativeText" || _Column == "LanguageText")
                    {
                        continue;
                    }
                    // Each remaining column is qualified with this table's name, in IdeaColumn
                    // order.
                    _SelectColumn.Add(new SqlColumn() { ColumnName = _Column, TableName = Editor.Domain.EditorDB.JW_SeniorNavigationSupremacy.TableName });
                }

                #region 按任务数查询
                // Read once per call, so the group size stays the same for the whole loop.
                var _TaskCount = EditorConfig.TaskCount;
                // The picked ids in _SelectedUuid are cut into groups by EditorConfig.TaskCount, and
                // each group becomes its own IN-style query. If there are no picked ids there are
                // no groups, the loop never runs, and an empty string is returned.
                var _Splits = TaskSplitHelper<Int64>.SplitCollectionsByPer(_SelectedUuid, _TaskCount);

                // Groups run one after another on the same _DbConnection and all write into the
                // one _ExportSB, so the output keeps group order, and reader order inside each
                // group.
                foreach (var _split in _Splits)
                {
                    try
                    {
                        // A fresh filter list per group keeps the ids of earlier groups out of
                        // this query.
                        var _wheres = new List<SqlWhere>();

                        // The filter limits the query to rows whose Id is one of this group's ids;
                        // it is the only condition in _wheres.
                        var _where = DalFactory.EditorDB.SeniorNavigationSupremacy.GetWhereContain(ESqlConnectionSign.And, "Id", _split);
                        _wheres.Add(_where);
                        DbCommand _SelectCommand = null;
                        // The select mode decides both the command here and the row builder below:
                        // SQLListSelectRow uses the union command and the _Complete builder, and
                        // any other mode uses the plain select and the plain builder. Both
                        // commands read the same _SelectColumn list.
                        if (_BatchEditSelectType == EBatchEditSelectType.SQLListSelectRow)
                        {
                            //获取将自身语言文本全部INUNION起来的语句
                            _SelectCommand = DalFactory.EditorDB.SeniorNavigationSupremacy.GetSelectUnionCommand(_DbConnection, _wheres, null, null, _SelectColumn.ToArray());
                        }
                        else
                        {
                            // The plain select returns one row per matching Id with only the table
                            // columns from _SelectColumn.
                            _SelectCommand = DalFactory.EditorDB.SeniorNavigationSupremacy.GetSelectCommand(_DbConnection, _wheres, null, null, _SelectColumn.ToArray());
                        }

                        //获取到数据库连接
                        //然后直接从数据读取器获取出来
                        BSeniorNavigationSupremacy.GetDataReader(_SelectCommand, ((IDataReader _DataReader) =>
                        {
                            //然后直接从数据读取器读取出出来
                            var _EditorTableInfo = new MSeniorNavigationSupremacy();
                            // DBKey is set before any row is read, so every FillData call in this
                            // reader works with _DbKey.
                            _EditorTableInfo.DBKey = _DbKey;
                            // One model is created per group's reader and reused; each row goes
                            // through FillData, and the returned model is the one handed to the
                            // row builder.
                            while (_DataReader.Read())
                            {
                                // Each row has its own try, so a row that fails in FillData or in
                                // the row builder is logged and skipped while the rest of the
                                // group is still read.
                                try
                                {
                                    //因为从数据库读取出来的数据是智能对象DataObject对象 因此将其序列化
                                    _EditorTableInfo = _EditorTableInfo.FillData(EModelDataSource.SqliteDataReader, _DataReader); 
                                    // The builder is picked by the same _BatchEditSelectType test
                                    // that picked the command, so the list with the two text names
                                    // reaches the _Complete builder only when the union command
                                    // produced the rows.
                                    List<String> _FillRow = _BatchEditSelectType == EBatchEditSelectType.SQLListSelectRow ? this.SeniorNavigationSupremacy_GetFillRow_Complete(_EditorTableInfo, IdeaColumn) : this.SeniorNavigationSupremacy_GetFillRow(_EditorTableInfo, IdeaColumn);
                                    // A null row adds no line; the _GetFillRow methods in this
                                    // file return null for a null model or after logging an
                                    // exception.
                                    if (_FillRow != null)
                                    {
                                        // Each kept row becomes exactly one line: its values, in
                                        // IdeaColumn order, go through
                                        // SQLHelper.GetESQLiteSqlString, and AppendLine ends the
                                        // line.
                                        _ExportSB.AppendLine(SQLHelper.GetESQLiteSqlString(_FillRow.ToArray()));
                                    }
                                }
                                catch (Exception e)
                                {
                                    LogContext.GetLogger().Print.Error(e);
                                    continue;
                                }
                            }
                        }));

                        // The snapshot is taken after each group and also holds the lines of
                        // earlier groups, because _ExportSB is never cleared; after the last group
                        // it holds the whole export.
                        LocalString = _ExportSB.ToString();
                    }
                    catch (Exception e)
                    {
                        // A failure while building or running one group's query is logged and the
                        // loop moves on to the next group; LocalString keeps the snapshot from the
                        // last group that reached the assignment above.
                        LogContext.GetLogger().Print.Error(e);
                    }
                }

                #endregion
                return LocalString;
            }
            catch (Exception e)
            {
                // An error caught here drops any text already built and returns an empty string,
                // the same value as for cancellation or an empty selection.
                LogContext.GetLogger().Print.Error("高级导航优势导出失败", e);
                return String.Empty;
            }
        }

        /// <summary>
		/// 高级全能安卓优势批量
		/// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] private String ExportSeniorAndroidMultiSupremacy_Batch(Int32 _TaskTotalCount, Int32 _TaskCurrentCount)
        {
            // Same steps as the navigation export, run against the JW_SeniorAndroidMultiSupremacy
            // table and its own DAL, B and M types.
            try
            {
                String LocalString = string.Empty;
                //将生成的SQL保存在这个字符串中
                var _ExportSB = new StringBuilder();

                //当前操作表的列名
                List<String> IdeaColumn = new List<string>();
                //如果是根据查询结果进行批量操作,添加原文和译文两列.为什么添加这两列
                //因为当查询的时候我们设置了需要查询多语言表 然后需要将所有的语言合并在一起 因此如果查询到其他语言的文本

                //这个时候原文有多个 必须都获取出来 因此才使用group_concat合并两列.
                if (_BatchEditSelectType == EBatchEditSelectType.SQLListSelectRow)
                {
                    // Text names are added first, at positions 0 and 1, only in SQLListSelectRow
                    // mode.
                    IdeaColumn.Add("RelativeText");
                    IdeaColumn.Add("LanguageText");
                }

                // The order of this list is the order of values in every exported line for this
                // table.
                IdeaColumn.AddRange(ExportColumnConfig.SeniorAndroidMultiSupremacy_Batch);

                // Returns before any query, so a cancelled task leaves the database untouched.
                if (_TaskCommand.IsCancel)
                {
                    return string.Empty;
                }

                //查询的列
                List<SqlColumn> _SelectColumn = new List<SqlColumn>();
                // Id and TypeId lead the select list, and Id also drives the group filter.
                _SelectColumn.Add(new SqlColumn() { ColumnName = "Id", TableName = Editor.Domain.EditorDB.JW_SeniorAndroidMultiSupremacy.TableName });
                _SelectColumn.Add(new SqlColumn() { ColumnName = "TypeId", TableName = Editor.Domain.EditorDB.JW_SeniorAndroidMultiSupremacy.TableName });
                foreach (String _Column in IdeaColumn)
                {
                    // The text names stay out of the table column list and are used only by the
                    // row builder.
                    if (_Column == "RelativeText" || _Column == "LanguageText")
                    {
                        continue;
                    }
                    _SelectColumn.Add(new SqlColumn() { ColumnName = _Column, TableName = Editor.Domain.EditorDB.JW_SeniorAndroidMultiSupremacy.TableName });
                }

                #region 按任务数查询
                var _TaskCount = EditorConfig.TaskCount;
                // An empty _SelectedUuid gives no groups, so no query runs and the empty
                // LocalString is returned.
                var _Splits = TaskSplitHelper<Int64>.SplitCollectionsByPer(_SelectedUuid, _TaskCount);

                foreach (var _split in _Splits)
                {
                    try
                    {
                        var _wheres = new List<SqlWhere>();

                        // Only this group's ids go into the filter.
                        var _where = DalFactory.EditorDB.SeniorAndroidMultiSupremacy.GetWhereContain(ESqlConnectionSign.And, "Id", _split);
                        _wheres.Add(_where);
                        DbCommand _SelectCommand = null;
                        // Union command with the _Complete builder in SQLListSelectRow mode; plain
                        // select with the plain builder otherwise.
                        if (_BatchEditSelectType == EBatchEditSelectType.SQLListSelectRow)
                        {
                            //获取将自身语言文本全部INUNION起来的语句
                            _SelectCommand = DalFactory.EditorDB.SeniorAndroidMultiSupremacy.GetSelectUnionCommand(_DbConnection, _wheres, null, null, _SelectColumn.ToArray());
                        }
                        else
                        {
                            _SelectCommand = DalFactory.EditorDB.SeniorAndroidMultiSupremacy.GetSelectCommand(_DbConnection, _wheres, null, null, _SelectColumn.ToArray());
                        }

                        //获取到数据库连接
                        //然后直接从数据读取器获取出来
                        BSeniorAndroidMultiSupremacy.GetDataReader(_SelectCommand, ((IDataReader _DataReader) =>
                        {
                            //然后直接从数据读取器读取出出来
                            var _EditorTableInfo = new MSeniorAndroidMultiSupremacy();
                            _EditorTableInfo.DBKey = _DbKey;
                            // Rows are appended in the order the reader returns them.
                            while (_DataReader.Read())
                            {
                                // A failing row is logged and skipped; the rest of the group is
                                // still read.
                                try
                                {
                                    //因为从数据库读取出来的数据是智能对象DataObject对象 因此将其序列化
                                    _EditorTableInfo = _EditorTableInfo.FillData(EModelDataSource.SqliteDataReader, _DataReader); 
                                    // The model passed here is the one FillData has just returned
                                    // for the current row.
                                    List<String> _FillRow = _BatchEditSelectType == EBatchEditSelectType.SQLListSelectRow ? this.SeniorAndroidMultiSupremacy_GetFillRow_Complete(_EditorTableInfo, IdeaColumn) : this.SeniorAndroidMultiSupremacy_GetFillRow(_EditorTableInfo, IdeaColumn);
                                    // A null row writes no line.
                                    if (_FillRow != null)
                                    {
                                        _ExportSB.AppendLine(SQLHelper.GetESQLiteSqlString(_FillRow.ToArray()));
                                    }
                                }
                                catch (Exception e)
                                {
                                    LogContext.GetLogger().Print.Error(e);
                                    continue;
                                }
                            }
                        }));

                        // Snapshot of every line written so far, refreshed after each group.
                        LocalString = _ExportSB.ToString();
                    }
                    catch (Exception e)
                    {
                        // A group error is logged, and the later groups still run.
                        LogContext.GetLogger().Print.Error(e);
                    }
                }

                #endregion
                return LocalString;
            }
            catch (Exception e)
            {
                // Any other error returns an empty string and drops the lines already built.
                LogContext.GetLogger().Print.Error("高级导航优势导出失败", e);
                return String.Empty;
            }
        }

        /// <summary>
		/// 高级全能苹果优势批量
		/// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private String ExportSeniorIosMultiSupremacy_Batch(Int32 _TaskTotalCount, Int32 _TaskCurrentCount)
        {
            // Same steps again, for the JW_SeniorIosMultiSupremacy table and its DAL, B and M
            // types.
            try
            {
                String LocalString = string.Empty;
                //将生成的SQL保存在这个字符串中
                var _ExportSB = new StringBuilder();

                //当前操作表的列名
                List<String> IdeaColumn = new List<string>();
                //如果是根据查询结果进行批量操作,添加原文和译文两列.为什么添加这两列
                //因为当查询的时候我们设置了需要查询多语言表 然后需要将所有的语言合并在一起 因此如果查询到其他语言的文本

                //这个时候原文有多个 必须都获取出来 因此才使用group_concat合并两列.
                if (_BatchEditSelectType == EBatchEditSelectType.SQLListSelectRow)
                {
                    // Only the SQLListSelectRow mode puts the two text names in front of the
                    // configured columns.
                    IdeaColumn.Add("RelativeText");
                    IdeaColumn.Add("LanguageText");
                }

                // Configured columns keep their listed order in every output line.
                IdeaColumn.AddRange(ExportColumnConfig.SeniorIosMultiSupremacy_Batch);

                // A single check before the first query; later cancels do not stop the loop.
                if (_TaskCommand.IsCancel)
                {
                    return string.Empty;
                }

                //查询的列
                List<SqlColumn> _SelectColumn = new List<SqlColumn>();
                // Id and TypeId are selected even if the configuration omits them.
                _SelectColumn.Add(new SqlColumn() { ColumnName = "Id", TableName = Editor.Domain.EditorDB.JW_SeniorIosMultiSupremacy.TableName });
                _SelectColumn.Add(new SqlColumn() { ColumnName = "TypeId", TableName = Editor.Domain.EditorDB.JW_SeniorIosMultiSupremacy.TableName });
                foreach (String _Column in IdeaColumn)
                {
                    // Text names are skipped here because they are not added as columns of this
                    // table.
                    if (_Column == "RelativeText" || _Column == "LanguageText")
                    {
                        continue;
                    }
                    _SelectColumn.Add(new SqlColumn() { ColumnName = _Column, TableName = Editor.Domain.EditorDB.JW_SeniorIosMultiSupremacy.TableName });
                }

                #region 按任务数查询
                var _TaskCount = EditorConfig.TaskCount;
                // No selected ids means no groups and an empty result.
                var _Splits = TaskSplitHelper<Int64>.SplitCollectionsByPer(_SelectedUuid, _TaskCount);

                foreach (var _split in _Splits)
                {
                    try
                    {
                        var _wheres = new List<SqlWhere>();

                        // The filter holds only the ids of the current group.
                        var _where = DalFactory.EditorDB.SeniorIosMultiSupremacy.GetWhereContain(ESqlConnectionSign.And, "Id", _split);
                        _wheres.Add(_where);
                        DbCommand _SelectCommand = null;
                        // The builder chosen below uses the same test, so the command and the
                        // builder always match.
                        if (_BatchEditSelectType == EBatchEditSelectType.SQLListSelectRow)
                        {
                            //获取将自身语言文本全部INUNION起来的语句
                            _SelectCommand = DalFactory.EditorDB.SeniorIosMultiSupremacy.GetSelectUnionCommand(_DbConnection, _wheres, null, null, _SelectColumn.ToArray());
                        }
                        else
                        {
                            _SelectCommand = DalFactory.EditorDB.SeniorIosMultiSupremacy.GetSelectCommand(_DbConnection, _wheres, null, null, _SelectColumn.ToArray());
                        }

                        //获取到数据库连接
                        //然后直接从数据读取器获取出来
                        BSeniorIosMultiSupremacy.GetDataReader(_SelectCommand, ((IDataReader _DataReader) =>
                        {
                            //然后直接从数据读取器读取出出来
                            var _EditorTableInfo = new MSeniorIosMultiSupremacy();
                            // The key is set once, before any row is read.
                            _EditorTableInfo.DBKey = _DbKey;
                            while (_DataReader.Read())
                            {
                                // A per-row try keeps one bad row from ending the group.
                                try
                                {
                                    //因为从数据库读取出来的数据是智能对象DataObject对象 因此将其序列化
                                    _EditorTableInfo = _EditorTableInfo.FillData(EModelDataSource.SqliteDataReader, _DataReader); 
                                    // The _Complete builder gets the list that includes the text
                                    // names; the plain builder gets the same list, which then
                                    // holds only the configured columns.
                                    List<String> _FillRow = _BatchEditSelectType == EBatchEditSelectType.SQLListSelectRow ? this.SeniorIosMultiSupremacy_GetFillRow_Complete(_EditorTableInfo, IdeaColumn) : this.SeniorIosMultiSupremacy_GetFillRow(_EditorTableInfo, IdeaColumn);
                                    if (_FillRow != null)
                                    {
                                        // One line per row, in reader order.
                                        _ExportSB.AppendLine(SQLHelper.GetESQLiteSqlString(_FillRow.ToArray()));
                                    }
                                }
                                catch (Exception e)
                                {
                                    LogContext.GetLogger().Print.Error(e);
                                    continue;
                                }
                            }
                        }));

                        // _ExportSB is never cleared, so this copy holds all groups so far.
                        LocalString = _ExportSB.ToString();
                    }
                    catch (Exception e)
                    {
                        // The group is skipped after logging, and the loop continues.
                        LogContext.GetLogger().Print.Error(e);
                    }
                }

                #endregion
                return LocalString;
            }
            catch (Exception e)
            {
                // Lines built before the error are dropped and an empty string is returned.
                LogContext.GetLogger().Print.Error("高级导航优势导出失败", e);
                return String.Empty;
            }
        }

        ///<summary>
        ///高级导航优势美工图链接|获取所有列自身语言文本
        ///</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<String> SeniorImgLink_GetFillRow(MSeniorImgLink _Model, List<String> IdeaColumn)
        {
            // The try covers every lookup and GetReference call, so an exception in any column
            // drops the whole row instead of leaving a partly filled list.
            try
            {
                // A null model returns null, not an empty list; an empty IdeaColumn instead gives
                // an empty list.
                if (_Model == null)
                {
                    return null;
                }

                List<String> _Data = new List<string>();
                foreach (var _column in IdeaColumn)
                {
                    // One value is added per column in IdeaColumn order, so the row lines up with
                    // the column list. Each text is looked up for _DbKey and then passed
                    // through _StringReference.GetReference.
                    _Data.Add(_StringReference.GetReference(_ExportHelper.SeniorImgLink_GetText(_DbKey, _Model, _column)));
                }
                // The list has exactly one entry per IdeaColumn item; for example, columns Name,
                // Url give two values in that order.
                return _Data;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                // Errors give the same null as a null model, so a caller cannot tell the two
                // apart.
                return null;
            }
        }

        ///<summary>
        ///高级横幅|获取所有列自身语言文本
        ///</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<String> SeniorBanner_GetFillRow(MSeniorBanner _Model, List<String> IdeaColumn)
        {
            // Same shape as the other builders: a null model or any exception gives null,
            // otherwise one value per column.
            try
            {
                if (_Model == null)
                {
                    return null;
                }

                List<String> _Data = new List<string>();
                foreach (var _column in IdeaColumn)
                {
                    // The banner text for each column is looked up with the instance _DbKey, the
                    // same key the batch exporters put on their models.
                    _Data.Add(_StringReference.GetReference(_ExportHelper.SeniorBanner_GetText(_DbKey, _Model, _column)));
                }
                // The value order follows IdeaColumn.
                return _Data;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                return null;
            }
        }

        ///<summary>
        ///高级超级高管|获取所有列自身语言文本
        ///</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<String> SeniorGolden_GetFillRow(MSeniorGolden _Model, List<String> IdeaColumn)
        {
            // Any exception in the lookups is caught, so this builder never throws to its caller.
            try
            {
                if (_Model == null)
                {
                    return null;
                }

                List<String> _Data = new List<string>();
                foreach (var _column in IdeaColumn)
                {
                    // One value per column, each passed through _StringReference.GetReference
                    // before it is stored.
                    _Data.Add(_StringReference.GetReference(_ExportHelper.SeniorGolden_GetText(_DbKey, _Model, _column)));
                }
                return _Data;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                // A failed row yields null rather than a partial list.
                return null;
            }
        }

        ///<summary>
        ///高级CSS样式|获取所有列自身语言文本
        ///</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<String> SeniorCss_GetFillRow(MSeniorCss _Model, List<String> IdeaColumn)
        {
            try
            {
                // A null model is turned away before any lookup runs.
                if (_Model == null)
                {
                    return null;
                }

                List<String> _Data = new List<string>();
                foreach (var _column in IdeaColumn)
                {
                    // The lookup uses _DbKey and the column name as given, with no check that the
                    // column exists on the model.
                    _Data.Add(_StringReference.GetReference(_ExportHelper.SeniorCss_GetText(_DbKey, _Model, _column)));
                }
                // The returned count equals IdeaColumn.Count.
                return _Data;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                return null;
            }
        }

        ///<summary>
        ///高级安卓详情|获取所有列自身语言文本
        ///</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<String> SeniorAndroid_GetFillRow(MSeniorAndroid _Model, List<String> IdeaColumn)
        {
            try
            {
                // Null in, null out; no lookup runs.
                if (_Model == null)
                {
                    return null;
                }

                List<String> _Data = new List<string>();
                foreach (var _column in IdeaColumn)
                {
                    // Each column goes through the same two steps: a text lookup for _DbKey, then
                    // GetReference.
                    _Data.Add(_StringReference.GetReference(_ExportHelper.SeniorAndroid_GetText(_DbKey, _Model, _column)));
                }
                return _Data;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                // Logged failures drop the whole row.
                return null;
            }
        }

        ///<summary>
        ///高级全能安卓|获取所有列自身语言文本
        ///</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<String> SeniorAndroidMulti_GetFillRow(MSeniorAndroidMulti _Model, List<String> IdeaColumn)
        {
            try
            {
                // A null model returns null straight away.
                if (_Model == null)
                {
                    return null;
                }

                List<String> _Data = new List<string>();
                foreach (var _column in IdeaColumn)
                {
                    // Values are added in IdeaColumn order, so position i in the list holds the
                    // text for the i-th column.
                    _Data.Add(_StringReference.GetReference(_ExportHelper.SeniorAndroidMulti_GetText(_DbKey, _Model, _column)));
                }
                return _Data;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                // Any error gives null, never a partial row.
                return null;
            }
        }

        ///<summary>
        ///高级商详热区|获取所有列自身语言文本
        ///</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<String> SeniorDetail_GetFillRow(MSeniorDetail _Model, List<String> IdeaColumn)
        {
            try
            {
                // A null check runs first, so the lookups never see a null model.
                if (_Model == null)
                {
                    return null;
                }

                List<String> _Data = new List<string>();
                foreach (var _column in IdeaColumn)
                {
                    // Per column, the text for _DbKey is looked up and then passed through
                    // _StringReference.GetReference.
                    _Data.Add(_StringReference.GetReference(_ExportHelper.SeniorDetail_GetText(_DbKey, _Model, _column)));
                }
                return _Data;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                // The exception is logged and swallowed.
                return null;
            }
        }

        ///<summary>
        ///高级pk|获取所有列自身语言文本
        ///</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<String> SeniorHunter_GetFillRow(MSeniorHunter _Model, List<String> IdeaColumn)
        {
            try
            {
                // Returns null for a null model.
                if (_Model == null)
                {
                    return null;
                }

                List<String> _Data = new List<string>();
                foreach (var _column in IdeaColumn)
                {
                    // One value per requested column, in the requested order.
                    _Data.Add(_StringReference.GetReference(_ExportHelper.SeniorHunter_GetText(_DbKey, _Model, _column)));
                }
                return _Data;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                // On error the row is dropped as a whole.
                return null;
            }
        }

        ///<summary>
        ///高级行业旗舰风格|获取所有列自身语言文本
        ///</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<String> SeniorIndustryAdvancedStyle_GetFillRow(MSeniorIndustryAdvancedStyle _Model, List<String> IdeaColumn)
        {
            try
            {
                // A null model short-circuits to null.
                if (_Model == null)
                {
                    return null;
                }

                List<String> _Data = new List<string>();
                foreach (var _column in IdeaColumn)
                {
                    // Lookup with _DbKey, then GetReference, for every column.
                    _Data.Add(_StringReference.GetReference(_ExportHelper.SeniorIndustryAdvancedStyle_GetText(_DbKey, _Model, _column)));
                }
                return _Data;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                // A failure in any column drops the row.
                return null;
            }
        }

        ///<summary>
        ///高级苹果旗舰风格|获取所有列自身语言文本
        ///</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<String> SeniorIos_GetFillRow(MSeniorIos _Model, List<String> IdeaColumn)
        {
            try
            {
                // Null model, null result.
                if (_Model == null)
                {
                    return null;
                }

                List<String> _Data = new List<string>();
                foreach (var _column in IdeaColumn)
                {
                    // The column order of IdeaColumn is kept in the list.
                    _Data.Add(_StringReference.GetReference(_ExportHelper.SeniorIos_GetText(_DbKey, _Model, _column)));
                }
                return _Data;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                // The exception is logged and null is returned.
                return null;
            }
        }

        ///<summary>
        ///高级全能苹果|获取所有列自身语言文本
        ///</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<String> SeniorIosMulti_GetFillRow(MSeniorIosMulti _Model, List<String> IdeaColumn)
        {
            try
            {
                // Null is returned before any list is built.
                if (_Model == null)
                {
                    return null;
                }

                List<String> _Data = new List<string>();
                foreach (var _column in IdeaColumn)
                {
                    // Each column adds exactly one entry, so the list length equals the column
                    // count.
                    _Data.Add(_StringReference.GetReference(_ExportHelper.SeniorIosMulti_GetText(_DbKey, _Model, _column)));
                }
                return _Data;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                // Any failure drops the row.
                return null;
            }
        }

        ///<summary>
        ///高级展位|获取所有列自身语言文本
        ///</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<String> SeniorBooth_GetFillRow(MSeniorBooth _Model, List<String> IdeaColumn)
        {
            try
            {
                // Null input gives null.
                if (_Model == null)
                {
                    return null;
                }

                List<String> _Data = new List<string>();
                foreach (var _column in IdeaColumn)
                {
                    // Lookup with _DbKey and the column name, then GetReference.
                    _Data.Add(_StringReference.GetReference(_ExportHelper.SeniorBooth_GetText(_DbKey, _Model, _column)));
                }
                return _Data;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                // On exception the row is dropped.
                return null;
            }
        }

        ///<summary>
        ///高级订货会旗舰|获取所有列自身语言文本
        ///</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<String> SeniorBooking_GetFillRow(MSeniorBooking _Model, List<String> IdeaColumn)
        {
            try
            {
                // The null check comes first.
                if (_Model == null)
                {
                    return null;
                }

                List<String> _Data = new List<string>();
                foreach (var _column in IdeaColumn)
                {
                    // One entry per column, in column order.
                    _Data.Add(_StringReference.GetReference(_ExportHelper.SeniorBooking_GetText(_DbKey, _Model, _column)));
                }
                return _Data;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                // A logged error returns null.
                return null;
            }
        }

        ///<summary>
        ///高级商品橱窗|获取所有列自身语言文本
        ///</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<String> SeniorGoodsWindow_GetFillRow(MSeniorGoodsWindow _Model, List<String> IdeaColumn)
        {
            try
            {
                // A null model returns null.
                if (_Model == null)
                {
                    return null;
                }

                List<String> _Data = new List<string>();
                foreach (var _column in IdeaColumn)
                {
                    // The text for each column is passed through GetReference before it is stored.
                    _Data.Add(_StringReference.GetReference(_ExportHelper.SeniorGoodsWindow_GetText(_DbKey, _Model, _column)));
                }
                return _Data;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                // Failures give null, not a partial row.
                return null;
            }
        }

        ///<summary>
        ///高级文章详情页|获取所有列自身语言文本
        ///</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<String> SeniorArticleDetail_GetFillRow(MSeniorArticleDetail _Model, List<String> IdeaColumn)
        {
            try
            {
                // A null model is rejected with null.
                if (_Model == null)
                {
                    return null;
                }

                List<String> _Data = new List<string>();
                foreach (var _column in IdeaColumn)
                {
                    // One value per column, looked up for _DbKey.
                    _Data.Add(_StringReference.GetReference(_ExportHelper.SeniorArticleDetail_GetText(_DbKey, _Model, _column)));
                }
                return _Data;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                // Any exception drops the row.
                return null;
            }
        }

        ///<summary>
        ///高级详情旗舰|获取所有列自身语言文本
        ///</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<String> SeniorAndroidDetail_GetFillRow(MSeniorAndroidDetail _Model, List<String> IdeaColumn)
        {
            try
            {
                // Null in, null out.
                if (_Model == null)
                {
                    return null;
                }

                List<String> _Data = new List<string>();
                foreach (var _column in IdeaColumn)
                {
                    // Column order is kept.
                    _Data.Add(_StringReference.GetReference(_ExportHelper.SeniorAndroidDetail_GetText(_DbKey, _Model, _column)));
                }
                return _Data;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                // Logged errors return null.
                return null;
            }
        }

        ///<summary>
        ///高级全景图|获取所有列自身语言文本
        ///</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<String> SeniorPanorama_GetFillRow(MSeniorPanorama _Model, List<String> IdeaColumn)
        {
            try
            {
                // A null model returns null.
                if (_Model == null)
                {
                    return null;
                }

                List<String> _Data = new List<string>();
                foreach (var _column in IdeaColumn)
                {
                    // Lookup, then GetReference, for each column.
                    _Data.Add(_StringReference.GetReference(_ExportHelper.SeniorPanorama_GetText(_DbKey, _Model, _column)));
                }
                return _Data;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                // An error drops the whole row.
                return null;
            }
        }

        ///<summary>
        ///高级全息|获取所有列自身语言文本
        ///</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<String> SeniorHolography_GetFillRow(MSeniorHolography _Model, List<String> IdeaColumn)
        {
            try
            {
                // Null model, null row.
                if (_Model == null)
                {
                    return null;
                }

                List<String> _Data = new List<string>();
                foreach (var _column in IdeaColumn)
                {
                    // One entry per column, in IdeaColumn order.
                    _Data.Add(_StringReference.GetReference(_ExportHelper.SeniorHolography_GetText(_DbKey, _Model, _column)));
                }
                return _Data;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                // The exception is logged; the result is null.
                return null;
            }
        }

        ///<summary>
        ///高级大牌特制卡|获取所有列自身语言文本
        ///</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<String> SeniorCard_GetFillRow(MSeniorCard _Model, List<String> IdeaColumn)
        {
            try
            {
                // A null model returns null before any lookup.
                if (_Model == null)
                {
                    return null;
                }

                List<String> _Data = new List<string>();
                foreach (var _column in IdeaColumn)
                {
                    // Each column's text is looked up for _DbKey and passed through GetReference.
                    _Data.Add(_StringReference.GetReference(_ExportHelper.SeniorCard_GetText(_DbKey, _Model, _column)));
                }
                // The list length equals the number of columns asked for.
                return _Data;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                // Any failure gives null, never a partial row.
                return null;
            }
        }

    }
}
