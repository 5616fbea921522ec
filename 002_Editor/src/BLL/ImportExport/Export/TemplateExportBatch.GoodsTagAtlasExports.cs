/*
 * Builds CSV text for six advanced goods content tables in a batch template export, with one
 * private method per table that follows the same pattern. Each method takes its column list from
 * ExportColumnConfig and reads m_SelectType to choose a plain or a union select. It then queries
 * the ids in m_ListIdea group by group through _DbConnection and appends one line per row to a
 * StringBuilder. A group that throws is logged and its partial text dropped, while an error
 * outside the group loop is logged and yields an empty string.
 */
using Editor.BLL.Factory;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Data.OleDb;
using Editor.Domain.SQL.Model;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.SQL;
using Editor.Domain.SQL.Enum;
using Editor.Domain.Config;

namespace Editor.BLL.ImportExport.Export
{
    public partial class TemplateExportBatch
    {
        /// <summary>
        /// 导出商品高级主图文字
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string Export_SeniorGoodsCardSlogan_Batch(int _TaskTotalCount, int _TaskCurrentCount)
        {
            // The outer try covers the whole method. An exception that escapes the per-group
            // handler, such as one raised while building the column lists, is logged with a fixed
            // message and makes the method return an empty string.
            try
            {
                // Holds the builder's text as it stood after the last group that finished without
                // error. It stays empty if no group succeeds or no group is produced, and that
                // empty string is what gets returned.
                string SqlCode = string.Empty;
                // One builder collects the rows of every group in order. Lines end with \r\n and
                // no header line is written, so the caller receives data rows only.
                StringBuilder _ExportSB = new StringBuilder();

                #region 导出的列名

                // IdeaColumn is the logical order of the export's columns. In union mode it starts
                // with the two JWXSP_ master fields ahead of the configured ones. In every other
                // mode it is just the configured list.
                List<string> IdeaColumn = new List<string>();
                if (m_SelectType == EBatchEditSelectType.UnionSelect)
                {
                    IdeaColumn.Add("JWXSP_MasterKeyword");
                    IdeaColumn.Add("JWXSP_MasterMarkedWords");
                }
                // ExportColumnConfig.SeniorGoodsCardSlogan_Batch drives both the select list and
                // the per-row field loops. Adding a name there adds a quoted field to every line
                // and requires that column to exist in the slogan table.
                IdeaColumn.AddRange(ExportColumnConfig.SeniorGoodsCardSlogan_Batch);


                #endregion
                // Cancellation is checked once, before any query runs. After the group loop
                // starts, a cancel request does not interrupt it.
                if (GlobalTaskCommand.IsCancel)
                {

                    return string.Empty;
                }
                #region 构造SQL和查询列

                // JWXS_BaseSKU and JWXS_SourceFrom are selected first because the row callback
                // reads both by name for every row.
                List<SqlColumn> _SelectColumn = new List<SqlColumn>();
                _SelectColumn.Add(new SqlColumn() { ColumnName = "JWXS_BaseSKU", TableName = Editor.Domain.EditorDB.JW_SeniorGoodsCardSlogan.TableName });
                _SelectColumn.Add(new SqlColumn() { ColumnName = "JWXS_SourceFrom", TableName = Editor.Domain.EditorDB.JW_SeniorGoodsCardSlogan.TableName });

                foreach (string p in IdeaColumn)
                {
                    // The two master names are skipped because they are not columns of this table,
                    // so the select list is the same in both modes. In union mode the callback
                    // still reads JWXSP_MasterSku, JWXSP_MasterKeyword and
                    // JWXSP_MasterMarkedWords, so the command from GetSelectUnionCommand has to
                    // return them.
                    if (p != "JWXSP_MasterKeyword" && p != "JWXSP_MasterMarkedWords")
                    {
                        _SelectColumn.Add(new SqlColumn() { ColumnName = p, TableName = Editor.Domain.EditorDB.JW_SeniorGoodsCardSlogan.TableName });
                    }
                }
                #endregion

                #region 分批导出

                // m_ListIdea is split by TaskSplitHelper using EditorConfig.TaskCount, and each
                // resulting group becomes its own query. A long selection is therefore read
                // through several smaller commands instead of one.
                foreach (List<long> _ListIdea in TaskSplitHelper<long>.SplitCollectionsByPer(m_ListIdea, EditorConfig.TaskCount))
                {

                    // A failing batch is logged and skipped, so the export goes on with the next
                    // group. Any text that batch appended before the failure is removed from the builder.
                    int _BatchStart = _ExportSB.Length;
                    try
                    {
                        // The where list holds one condition, built by GetWhereContain from this
                        // group's ids on JWXS_BaseSKU with the OR connector.
                        List<SqlWhere> WhereList = new List<SqlWhere>();
                        SqlWhere _SqlWhere = DalFactory.EditorDB.SeniorGoodsCardSlogan.GetWhereContain(ESqlConnectionSign.OR, "JWXS_BaseSKU", _ListIdea);
                        WhereList.Add(_SqlWhere);

                        DbCommand _selectCommand = null;

                        // m_SelectType picks the command builder. Both builders receive the same
                        // where list and column array, with null for the two other arguments.
                        if (m_SelectType == EBatchEditSelectType.UnionSelect)
                        {
                            _selectCommand = DalFactory.EditorDB.SeniorGoodsCardSlogan.GetSelectUnionCommand(_DbConnection, WhereList, null, null, _SelectColumn.ToArray());
                        }
                        else
                        {
                            _selectCommand = DalFactory.EditorDB.SeniorGoodsCardSlogan.GetSelectCommand(_DbConnection, WhereList, null, null, _SelectColumn.ToArray());
                        }
                        // The lambda handles one reader row per call and appends one finished line
                        // to the shared builder. Line order therefore follows group order and,
                        // within a group, the reader's row order.
                        EditorDB.BSeniorGoodsCardSlogan.GetDataReader(_selectCommand, (_IdbDataReader, _RowCount, _TotalCount) =>
                         {
                             #region 赋值

                             // Both values are read by name, so a select list without either
                             // column would fail on the first row and drop the group.
                             string _SeniorGoodsCardSlogan_BaseSKU = CConvert.ToString(_IdbDataReader["JWXS_BaseSKU"]);
                             string _SeniorGoodsCardSlogan_SourceFrom = CConvert.ToString(_IdbDataReader["JWXS_SourceFrom"]);



                             // Non-union line layout: base SKU and source as plain text, then each
                             // configured field in double quotes. For configured fields A and B
                             // holding x and a"b, the line is SKU1,src,"x","a""b".
                             if (m_SelectType != EBatchEditSelectType.UnionSelect)
                             {
                                 _ExportSB.Append(_SeniorGoodsCardSlogan_BaseSKU);
                                 _ExportSB.Append(",");
                                 _ExportSB.Append(_SeniorGoodsCardSlogan_SourceFrom);
                                 _ExportSB.Append(",");



                                 foreach (string p in ExportColumnConfig.SeniorGoodsCardSlogan_Batch)
                                 {
                                     _ExportSB.Append("\"");
                                     // Doubling embedded quotes keeps a value that contains a
                                     // quote inside one field. A value a"b is written as "a""b".
                                     _ExportSB.Append(CConvert.ToString(_IdbDataReader[p]).Replace("\"", "\"\""));
                                     _ExportSB.Append("\",");
                                 }

                                 // Every field loop leaves a trailing comma, which is removed here
                                 // before the line break. With an empty configured list this would
                                 // remove the comma after the source value instead.
                                 _ExportSB.Remove(_ExportSB.Length - 1, 1);
                                 _ExportSB.Append("\r\n");
                             }
                             else
                             {
                                 // Union line layout: the full master SKU, then the piece after
                                 // its first hyphen, then the quoted master keyword and marked
                                 // words, then the configured fields. For ABC-12-3 the second
                                 // column is 12. A value with no hyphen gives Split one element,
                                 // so index 1 throws IndexOutOfRangeException.
                                 string _MasterSku = CConvert.ToString(_IdbDataReader["JWXSP_MasterSku"]);

                                 _ExportSB.Append(_MasterSku);
                                 _ExportSB.Append(",");
                                 _ExportSB.Append(_MasterSku.Split('-')[1]);
                                 _ExportSB.Append(",");
                                 // The master keyword and marked words are quoted like the
                                 // configured fields, with embedded quotes doubled.
                                 _ExportSB.Append("\"");
                                 _ExportSB.Append(CConvert.ToString(_IdbDataReader["JWXSP_MasterKeyword"]).Replace("\"", "\"\""));
                                 _ExportSB.Append("\",");
                                 _ExportSB.Append("\"");
                                 _ExportSB.Append(CConvert.ToString(_IdbDataReader["JWXSP_MasterMarkedWords"]).Replace("\"", "\"\""));
                                 _ExportSB.Append("\",");
                                 #region 写入颜色等信息

                                 // This is the same loop as in the non-union branch, so the
                                 // configured columns follow the two master fields in
                                 // ExportColumnConfig order.
                                 foreach (string p in ExportColumnConfig.SeniorGoodsCardSlogan_Batch)
                                 {
                                     _ExportSB.Append("\"");
                                     _ExportSB.Append(CConvert.ToString(_IdbDataReader[p]).Replace("\"", "\"\""));
                                     _ExportSB.Append("\",");
                                 }
                                 // In this branch the last character is always a comma, at least
                                 // the one after the marked words, so only that separator is
                                 // removed.
                                 _ExportSB.Remove(_ExportSB.Length - 1, 1);
                                 #endregion
                                 _ExportSB.Append("\r\n");

                             }
                             #endregion
                         });
                        // The builder is shared across all batches, so after the last successful
                        // batch this string holds every row so far.
                        SqlCode = _ExportSB.ToString();
                    }
                    catch (Exception er)
                    {
                        // Example: if the builder held 5,000 characters before this group and
                        // 1,200 more were appended before the failure, Length goes back to 5,000.
                        // SqlCode still holds the snapshot of the previous successful group, which
                        // equals the trimmed builder.
                        _ExportSB.Length = _BatchStart;
                        // After logging, the loop moves on to the next group. The returned text
                        // then lacks this group's rows, and only the log records the failure.
                        Prilarix.Control.App.Service<Editor.BLL.Common.Service.EditorConfigService>().Print.Error(er);
                    }
                }

                #endregion
                // The snapshot taken after the last successful group includes the rows of every
                // earlier successful group, because the builder is never cleared between groups.
                return SqlCode;
            }
            catch (Exception e)
            {
                // This handler catches failures outside the group loop, such as a failure while
                // building the column lists, and the method then returns no rows at all.
                Prilarix.Control.App.Service<Editor.BLL.Common.Service.EditorConfigService>().Print.Error("导出商品高级主图文字失败！", e);
                return string.Empty;
            }
        }

        /// <summary>
        /// 导出高级超值商品
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string Export_SeniorSupremeGoods_Batch(int _TaskTotalCount, int _TaskCurrentCount)
        {
            // Supreme goods export: same flow as the slogan export, with the table name, DAL
            // accessors and ExportColumnConfig.SeniorSupremeGoods_Batch switched to this table.
            // That config list alone decides both the query columns and the line layout.
            try
            {
                string SqlCode = string.Empty;
                StringBuilder _ExportSB = new StringBuilder();

                #region 导出的列名

                List<string> IdeaColumn = new List<string>();
                // In union mode the two master names go only into the logical list. The filter
                // below keeps them out of the select list.
                if (m_SelectType == EBatchEditSelectType.UnionSelect)
                {
                    IdeaColumn.Add("JWXSP_MasterKeyword");
                    IdeaColumn.Add("JWXSP_MasterMarkedWords");
                }
                IdeaColumn.AddRange(ExportColumnConfig.SeniorSupremeGoods_Batch);


                #endregion
                // Returns before any query when the task is already cancelled. Later cancel
                // requests do not stop the groups.
                if (GlobalTaskCommand.IsCancel)
                {

                    return string.Empty;
                }
                #region 构造SQL和查询列

                List<SqlColumn> _SelectColumn = new List<SqlColumn>();
                // Every SqlColumn, including the configured ones, is qualified with
                // JW_SeniorSupremeGoods.TableName, so each configured name must be a column of
                // that table.
                _SelectColumn.Add(new SqlColumn() { ColumnName = "JWXS_BaseSKU", TableName = Editor.Domain.EditorDB.JW_SeniorSupremeGoods.TableName });
                _SelectColumn.Add(new SqlColumn() { ColumnName = "JWXS_SourceFrom", TableName = Editor.Domain.EditorDB.JW_SeniorSupremeGoods.TableName });

                foreach (string p in IdeaColumn)
                {
                    if (p != "JWXSP_MasterKeyword" && p != "JWXSP_MasterMarkedWords")
                    {
                        _SelectColumn.Add(new SqlColumn() { ColumnName = p, TableName = Editor.Domain.EditorDB.JW_SeniorSupremeGoods.TableName });
                    }
                }
                #endregion

                #region 分批导出

                // Each group of ids from m_ListIdea is queried and written separately. A failure
                // in one group does not stop the rest.
                foreach (List<long> _ListIdea in TaskSplitHelper<long>.SplitCollectionsByPer(m_ListIdea, EditorConfig.TaskCount))
                {

                    // The builder length is recorded before the group starts so the catch below
                    // can cut the builder back to exactly this point.
                    int _BatchStart = _ExportSB.Length;
                    try
                    {
                        List<SqlWhere> WhereList = new List<SqlWhere>();
                        // The filter matches JWXS_BaseSKU against this group's ids only, using the
                        // OR connector.
                        SqlWhere _SqlWhere = DalFactory.EditorDB.SeniorSupremeGoods.GetWhereContain(ESqlConnectionSign.OR, "JWXS_BaseSKU", _ListIdea);
                        WhereList.Add(_SqlWhere);

                        DbCommand _selectCommand = null;

                        // Only the command builder differs between modes. The columns and where
                        // list passed in are identical.
                        if (m_SelectType == EBatchEditSelectType.UnionSelect)
                        {
                            _selectCommand = DalFactory.EditorDB.SeniorSupremeGoods.GetSelectUnionCommand(_DbConnection, WhereList, null, null, _SelectColumn.ToArray());
                        }
                        else
                        {
                            _selectCommand = DalFactory.EditorDB.SeniorSupremeGoods.GetSelectCommand(_DbConnection, WhereList, null, null, _SelectColumn.ToArray());
                        }
                        // Each call of the lambda turns one reader row into one CSV line in the
                        // shared builder.
                        EditorDB.BSeniorSupremeGoods.GetDataReader(_selectCommand, (_IdbDataReader, _RowCount, _TotalCount) =>
                        {
                            #region 赋值

                            string _SeniorSupremeGoods_BaseSKU = CConvert.ToString(_IdbDataReader["JWXS_BaseSKU"]);
                            string _SeniorSupremeGoods_SourceFrom = CConvert.ToString(_IdbDataReader["JWXS_SourceFrom"]);



                            // Outside union mode the line begins with the unquoted base SKU and
                            // source, followed by the quoted configured fields.
                            if (m_SelectType != EBatchEditSelectType.UnionSelect)
                            {
                                _ExportSB.Append(_SeniorSupremeGoods_BaseSKU);
                                _ExportSB.Append(",");
                                _ExportSB.Append(_SeniorSupremeGoods_SourceFrom);
                                _ExportSB.Append(",");



                                foreach (string p in ExportColumnConfig.SeniorSupremeGoods_Batch)
                                {
                                    _ExportSB.Append("\"");
                                    // Reader values are converted with CConvert.ToString, and
                                    // their quotes are doubled before being wrapped in quotes.
                                    _ExportSB.Append(CConvert.ToString(_IdbDataReader[p]).Replace("\"", "\"\""));
                                    _ExportSB.Append("\",");
                                }

                                // Drops the comma left by the last loop pass, so the line ends
                                // with a closing quote before \r\n.
                                _ExportSB.Remove(_ExportSB.Length - 1, 1);
                                _ExportSB.Append("\r\n");
                            }
                            else
                            {
                                // In union mode the line begins with the master SKU and its second
                                // hyphen-separated part. For SP01-RED-L that part is RED.
                                string _MasterSku = CConvert.ToString(_IdbDataReader["JWXSP_MasterSku"]);

                                _ExportSB.Append(_MasterSku);
                                _ExportSB.Append(",");
                                // Split without a limit cuts at every hyphen, so only the text
                                // between the first and second hyphen is written. For A-B-C-D this
                                // gives B.
                                _ExportSB.Append(_MasterSku.Split('-')[1]);
                                _ExportSB.Append(",");
                                // The master keyword and marked words are always the third and
                                // fourth fields in union mode, ahead of the configured columns.
                                _ExportSB.Append("\"");
                                _ExportSB.Append(CConvert.ToString(_IdbDataReader["JWXSP_MasterKeyword"]).Replace("\"", "\"\""));
                                _ExportSB.Append("\",");
                                _ExportSB.Append("\"");
                                _ExportSB.Append(CConvert.ToString(_IdbDataReader["JWXSP_MasterMarkedWords"]).Replace("\"", "\"\""));
                                _ExportSB.Append("\",");
                                #region 写入颜色等信息

                                // The configured fields come after the master fields, in config
                                // order.
                                foreach (string p in ExportColumnConfig.SeniorSupremeGoods_Batch)
                                {
                                    _ExportSB.Append("\"");
                                    _ExportSB.Append(CConvert.ToString(_IdbDataReader[p]).Replace("\"", "\"\""));
                                    _ExportSB.Append("\",");
                                }
                                // The comma after the last field is removed. The comma after the
                                // marked words goes instead only when the configured list is
                                // empty.
                                _ExportSB.Remove(_ExportSB.Length - 1, 1);
                                #endregion
                                _ExportSB.Append("\r\n");

                            }
                            #endregion
                        });
                        // The snapshot is taken after every successful group rather than once at
                        // the end. The returned value therefore stays consistent when the last
                        // group fails and is rolled back.
                        SqlCode = _ExportSB.ToString();
                    }
                    catch (Exception er)
                    {
                        // Restores the builder to its length before this group, so a failed group
                        // leaves no half-written line behind.
                        _ExportSB.Length = _BatchStart;
                        Prilarix.Control.App.Service<Editor.BLL.Common.Service.EditorConfigService>().Print.Error(er);
                    }
                }

                #endregion
                // Returns every line written by the groups that completed.
                return SqlCode;
            }
            catch (Exception e)
            {
                // Errors raised before the group loop end here, and the method then returns an
                // empty string.
                Prilarix.Control.App.Service<Editor.BLL.Common.Service.EditorConfigService>().Print.Error("导出高级超值商品失败！", e);
                return string.Empty;
            }
        }

        /// <summary>
        /// 导出高级标签文字
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string Export_SeniorTagText_Batch(int _TaskTotalCount, int _TaskCurrentCount)
        {
            // Tag text export: identical steps to the methods above, bound to the tag text table
            // and ExportColumnConfig.SeniorTagText_Batch.
            try
            {
                string SqlCode = string.Empty;
                StringBuilder _ExportSB = new StringBuilder();

                #region 导出的列名

                List<string> IdeaColumn = new List<string>();
                if (m_SelectType == EBatchEditSelectType.UnionSelect)
                {
                    IdeaColumn.Add("JWXSP_MasterKeyword");
                    IdeaColumn.Add("JWXSP_MasterMarkedWords");
                }
                // The configured tag text columns follow the optional master names, and the same
                // list later drives the output loops.
                IdeaColumn.AddRange(ExportColumnConfig.SeniorTagText_Batch);


                #endregion
                // Cancellation is only checked here, before the first query.
                if (GlobalTaskCommand.IsCancel)
                {

                    return string.Empty;
                }
                #region 构造SQL和查询列

                // The base SKU and source columns lead the select list whatever the select mode.
                List<SqlColumn> _SelectColumn = new List<SqlColumn>();
                _SelectColumn.Add(new SqlColumn() { ColumnName = "JWXS_BaseSKU", TableName = Editor.Domain.EditorDB.JW_SeniorTagText.TableName });
                _SelectColumn.Add(new SqlColumn() { ColumnName = "JWXS_SourceFrom", TableName = Editor.Domain.EditorDB.JW_SeniorTagText.TableName });

                foreach (string p in IdeaColumn)
                {
                    // Names other than the two master fields are added as columns of
                    // JW_SeniorTagText.
                    if (p != "JWXSP_MasterKeyword" && p != "JWXSP_MasterMarkedWords")
                    {
                        _SelectColumn.Add(new SqlColumn() { ColumnName = p, TableName = Editor.Domain.EditorDB.JW_SeniorTagText.TableName });
                    }
                }
                #endregion

                #region 分批导出

                // Groups are processed one after another against the same _DbConnection.
                foreach (List<long> _ListIdea in TaskSplitHelper<long>.SplitCollectionsByPer(m_ListIdea, EditorConfig.TaskCount))
                {

                    int _BatchStart = _ExportSB.Length;
                    try
                    {
                        List<SqlWhere> WhereList = new List<SqlWhere>();
                        // One condition on JWXS_BaseSKU covering this group's ids is the only
                        // filter.
                        SqlWhere _SqlWhere = DalFactory.EditorDB.SeniorTagText.GetWhereContain(ESqlConnectionSign.OR, "JWXS_BaseSKU", _ListIdea);
                        WhereList.Add(_SqlWhere);

                        DbCommand _selectCommand = null;

                        // The union builder is used only in union mode. Every other value of
                        // m_SelectType takes the plain select.
                        if (m_SelectType == EBatchEditSelectType.UnionSelect)
                        {
                            _selectCommand = DalFactory.EditorDB.SeniorTagText.GetSelectUnionCommand(_DbConnection, WhereList, null, null, _SelectColumn.ToArray());
                        }
                        else
                        {
                            _selectCommand = DalFactory.EditorDB.SeniorTagText.GetSelectCommand(_DbConnection, WhereList, null, null, _SelectColumn.ToArray());
                        }
                        // Rows from this group are appended in reader order to the builder shared
                        // with earlier groups.
                        EditorDB.BSeniorTagText.GetDataReader(_selectCommand, (_IdbDataReader, _RowCount, _TotalCount) =>
                        {
                            #region 赋值

                            string _SeniorTagText_BaseSKU = CConvert.ToString(_IdbDataReader["JWXS_BaseSKU"]);
                            string _SeniorTagText_SourceFrom = CConvert.ToString(_IdbDataReader["JWXS_SourceFrom"]);
                            // In non-union mode base SKU and source are written without quotes.
                            // Only configured fields are quoted.
                            if (m_SelectType != EBatchEditSelectType.UnionSelect)
                            {
                                _ExportSB.Append(_SeniorTagText_BaseSKU);
                                _ExportSB.Append(",");
                                _ExportSB.Append(_SeniorTagText_SourceFrom);
                                _ExportSB.Append(",");


                                foreach (string p in ExportColumnConfig.SeniorTagText_Batch)
                                {
                                    _ExportSB.Append("\"");
                                    // Quote doubling turns a value say "hi" into say ""hi"" inside
                                    // the surrounding quotes.
                                    _ExportSB.Append(CConvert.ToString(_IdbDataReader[p]).Replace("\"", "\"\""));
                                    _ExportSB.Append("\",");
                                }

                                // Removes the trailing comma of the field loop before the line
                                // break is added.
                                _ExportSB.Remove(_ExportSB.Length - 1, 1);
                                _ExportSB.Append("\r\n");
                            }
                            else
                            {
                                // JWXSP_MasterSku is read only in union mode, so the plain select
                                // does not need to supply it.
                                string _MasterSku = CConvert.ToString(_IdbDataReader["JWXSP_MasterSku"]);

                                _ExportSB.Append(_MasterSku);
                                _ExportSB.Append(",");
                                // The second column is the master SKU's part after the first
                                // hyphen, for example 7 from T-7-9.
                                _ExportSB.Append(_MasterSku.Split('-')[1]);
                                _ExportSB.Append(",");
                                _ExportSB.Append("\"");
                                _ExportSB.Append(CConvert.ToString(_IdbDataReader["JWXSP_MasterKeyword"]).Replace("\"", "\"\""));
                                _ExportSB.Append("\",");
                                _ExportSB.Append("\"");
                                _ExportSB.Append(CConvert.ToString(_IdbDataReader["JWXSP_MasterMarkedWords"]).Replace("\"", "\"\""));
                                _ExportSB.Append("\",");

                                #region 写入颜色等信息

                                foreach (string p in ExportColumnConfig.SeniorTagText_Batch)
                                {
                                    _ExportSB.Append("\"");
                                    _ExportSB.Append(CConvert.ToString(_IdbDataReader[p]).Replace("\"", "\"\""));
                                    _ExportSB.Append("\",");
                                }

                                // Trailing comma removed. The line break follows just after the
                                // region.
                                _ExportSB.Remove(_ExportSB.Length - 1, 1);
                                #endregion
                                _ExportSB.Append("\r\n");

                            }
                            #endregion
                        });
                        // The builder's text after this group is kept as the current result.
                        SqlCode = _ExportSB.ToString();
                    }
                    catch (Exception er)
                    {
                        // A failed group is cut back out of the builder before logging.
                        _ExportSB.Length = _BatchStart;
                        Prilarix.Control.App.Service<Editor.BLL.Common.Service.EditorConfigService>().Print.Error(er);
                    }
                }

                #endregion
                // Holds the text of every group that completed, or an empty string if none did.
                return SqlCode;
            }
            catch (Exception e)
            {
                // Failures before the group loop are logged with this message, and the caller gets
                // an empty string.
                Prilarix.Control.App.Service<Editor.BLL.Common.Service.EditorConfigService>().Print.Error("导出高级标签文字失败！", e);
                return string.Empty;
            }
        }

        /// <summary>
        /// 导出高级标签摘要
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string Export_SeniorTagAbstract_Batch(int _TaskTotalCount, int _TaskCurrentCount)
        {
            // Tag abstract export: same algorithm again, with the tag abstract table and
            // ExportColumnConfig.SeniorTagAbstract_Batch.
            try
            {
                string SqlCode = string.Empty;
                StringBuilder _ExportSB = new StringBuilder();

                #region 导出的列名

                List<string> IdeaColumn = new List<string>();
                // Union mode adds the master keyword and marked words to the logical order. They
                // are written from the reader, not from this table's columns.
                if (m_SelectType == EBatchEditSelectType.UnionSelect)
                {
                    IdeaColumn.Add("JWXSP_MasterKeyword");
                    IdeaColumn.Add("JWXSP_MasterMarkedWords");
                }
                IdeaColumn.AddRange(ExportColumnConfig.SeniorTagAbstract_Batch);


                #endregion
                // A cancel already requested skips every query and returns empty.
                if (GlobalTaskCommand.IsCancel)
                {

                    return string.Empty;
                }
                #region 构造SQL和查询列

                List<SqlColumn> _SelectColumn = new List<SqlColumn>();
                _SelectColumn.Add(new SqlColumn() { ColumnName = "JWXS_BaseSKU", TableName = Editor.Domain.EditorDB.JW_SeniorTagAbstract.TableName });
                _SelectColumn.Add(new SqlColumn() { ColumnName = "JWXS_SourceFrom", TableName = Editor.Domain.EditorDB.JW_SeniorTagAbstract.TableName });

                // Only this table's own columns reach the select list, since the master names are
                // filtered out.
                foreach (string p in IdeaColumn)
                {
                    if (p != "JWXSP_MasterKeyword" && p != "JWXSP_MasterMarkedWords")
                    {
                        _SelectColumn.Add(new SqlColumn() { ColumnName = p, TableName = Editor.Domain.EditorDB.JW_SeniorTagAbstract.TableName });
                    }
                }
                #endregion

                #region 分批导出

                // One query is made per group of ids from m_ListIdea.
                foreach (List<long> _ListIdea in TaskSplitHelper<long>.SplitCollectionsByPer(m_ListIdea, EditorConfig.TaskCount))
                {

                    // This start offset marks where the group's text begins in the shared builder.
                    int _BatchStart = _ExportSB.Length;
                    try
                    {
                        List<SqlWhere> WhereList = new List<SqlWhere>();
                        // This group's ids are matched against JWXS_BaseSKU.
                        SqlWhere _SqlWhere = DalFactory.EditorDB.SeniorTagAbstract.GetWhereContain(ESqlConnectionSign.OR, "JWXS_BaseSKU", _ListIdea);
                        WhereList.Add(_SqlWhere);

                        DbCommand _selectCommand = null;

                        if (m_SelectType == EBatchEditSelectType.UnionSelect)
                        {
                            _selectCommand = DalFactory.EditorDB.SeniorTagAbstract.GetSelectUnionCommand(_DbConnection, WhereList, null, null, _SelectColumn.ToArray());
                        }
                        else
                        {
                            _selectCommand = DalFactory.EditorDB.SeniorTagAbstract.GetSelectCommand(_DbConnection, WhereList, null, null, _SelectColumn.ToArray());
                        }
                        // The callback writes one line for each abstract row that the reader
                        // returns.
                        EditorDB.BSeniorTagAbstract.GetDataReader(_selectCommand, (_IdbDataReader, _RowCount, _TotalCount) =>
                        {
                            #region 赋值

                            string _SeniorTagAbstract_BaseSKU = CConvert.ToString(_IdbDataReader["JWXS_BaseSKU"]);
                            string _SeniorTagAbstract_SourceFrom = CConvert.ToString(_IdbDataReader["JWXS_SourceFrom"]);

                            // The plain select gives base SKU, source and configured fields in
                            // that order on each line.
                            if (m_SelectType != EBatchEditSelectType.UnionSelect)
                            {
                                _ExportSB.Append(_SeniorTagAbstract_BaseSKU);
                                _ExportSB.Append(",");
                                _ExportSB.Append(_SeniorTagAbstract_SourceFrom);
                                _ExportSB.Append(",");


                                foreach (string p in ExportColumnConfig.SeniorTagAbstract_Batch)
                                {
                                    _ExportSB.Append("\"");
                                    _ExportSB.Append(CConvert.ToString(_IdbDataReader[p]).Replace("\"", "\"\""));
                                    _ExportSB.Append("\",");
                                }

                                // The last comma of the line is removed before \r\n.
                                _ExportSB.Remove(_ExportSB.Length - 1, 1);
                                _ExportSB.Append("\r\n");
                            }
                            else
                            {
                                // Union lines take the master SKU from the reader, not the base
                                // SKU.
                                string _MasterSku = CConvert.ToString(_IdbDataReader["JWXSP_MasterSku"]);

                                _ExportSB.Append(_MasterSku);
                                _ExportSB.Append(",");
                                // The text after the first hyphen and before the next one becomes
                                // the second column.
                                _ExportSB.Append(_MasterSku.Split('-')[1]);
                                _ExportSB.Append(",");
                                _ExportSB.Append("\"");
                                _ExportSB.Append(CConvert.ToString(_IdbDataReader["JWXSP_MasterKeyword"]).Replace("\"", "\"\""));
                                _ExportSB.Append("\",");
                                _ExportSB.Append("\"");
                                _ExportSB.Append(CConvert.ToString(_IdbDataReader["JWXSP_MasterMarkedWords"]).Replace("\"", "\"\""));
                                _ExportSB.Append("\",");
                                #region 写入颜色等信息

                                foreach (string p in ExportColumnConfig.SeniorTagAbstract_Batch)
                                {
                                    _ExportSB.Append("\"");
                                    _ExportSB.Append(CConvert.ToString(_IdbDataReader[p]).Replace("\"", "\"\""));
                                    _ExportSB.Append("\",");
                                }
                                // The comma after the last configured field, or after the marked
                                // words if no fields are configured, is removed.
                                _ExportSB.Remove(_ExportSB.Length - 1, 1);


                                #endregion
                                _ExportSB.Append("\r\n");

                            }
                            #endregion
                        });
                        // Updating the result after each group means a later failure cannot lose
                        // rows that were already committed.
                        SqlCode = _ExportSB.ToString();
                    }
                    catch (Exception er)
                    {
                        // Rolls the builder back to the group's start offset.
                        _ExportSB.Length = _BatchStart;
                        Prilarix.Control.App.Service<Editor.BLL.Common.Service.EditorConfigService>().Print.Error(er);
                    }
                }

                #endregion
                // The result is the rows of all successful groups in group order.
                return SqlCode;
            }
            catch (Exception e)
            {
                // Logged with this table's message before returning empty.
                Prilarix.Control.App.Service<Editor.BLL.Common.Service.EditorConfigService>().Print.Error("导出高级标签摘要失败！", e);
                return string.Empty;
            }
        }

        /// <summary>
        /// 导出高级关联链接
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string Export_SeniorSubChain_Batch(int _TaskTotalCount, int _TaskCurrentCount)
        {
            // Sub chain export: the same pattern bound to the sub chain table and
            // ExportColumnConfig.SeniorSubChain_Batch.
            try
            {
                string SqlCode = string.Empty;
                StringBuilder _ExportSB = new StringBuilder();

                #region 导出的列名

                List<string> IdeaColumn = new List<string>();
                if (m_SelectType == EBatchEditSelectType.UnionSelect)
                {
                    IdeaColumn.Add("JWXSP_MasterKeyword");
                    IdeaColumn.Add("JWXSP_MasterMarkedWords");
                }
                // This config list fixes the order of quoted fields on every sub chain line.
                IdeaColumn.AddRange(ExportColumnConfig.SeniorSubChain_Batch);


                #endregion
                if (GlobalTaskCommand.IsCancel)
                {

                    return string.Empty;
                }
                #region 构造SQL和查询列

                List<SqlColumn> _SelectColumn = new List<SqlColumn>();
                // The two key columns lead the select list so the callback can read them in both
                // modes.
                _SelectColumn.Add(new SqlColumn() { ColumnName = "JWXS_BaseSKU", TableName = Editor.Domain.EditorDB.JW_SeniorSubChain.TableName });
                _SelectColumn.Add(new SqlColumn() { ColumnName = "JWXS_SourceFrom", TableName = Editor.Domain.EditorDB.JW_SeniorSubChain.TableName });

                foreach (string p in IdeaColumn)
                {
                    if (p != "JWXSP_MasterKeyword" && p != "JWXSP_MasterMarkedWords")
                    {
                        _SelectColumn.Add(new SqlColumn() { ColumnName = p, TableName = Editor.Domain.EditorDB.JW_SeniorSubChain.TableName });
                    }
                }
                #endregion

                #region 分批导出

                // Each group of ids is a separate query and a separate unit of rollback.
                foreach (List<long> _ListIdea in TaskSplitHelper<long>.SplitCollectionsByPer(m_ListIdea, EditorConfig.TaskCount))
                {

                    int _BatchStart = _ExportSB.Length;
                    try
                    {
                        List<SqlWhere> WhereList = new List<SqlWhere>();
                        SqlWhere _SqlWhere = DalFactory.EditorDB.SeniorSubChain.GetWhereContain(ESqlConnectionSign.OR, "JWXS_BaseSKU", _ListIdea);
                        WhereList.Add(_SqlWhere);

                        DbCommand _selectCommand = null;

                        if (m_SelectType == EBatchEditSelectType.UnionSelect)
                        {
                            // The union command has to return the JWXSP_ master fields the
                            // callback reads, in addition to the selected columns.
                            _selectCommand = DalFactory.EditorDB.SeniorSubChain.GetSelectUnionCommand(_DbConnection, WhereList, null, null, _SelectColumn.ToArray());
                        }
                        else
                        {
                            _selectCommand = DalFactory.EditorDB.SeniorSubChain.GetSelectCommand(_DbConnection, WhereList, null, null, _SelectColumn.ToArray());
                        }
                        // Each row adds one \r\n-terminated line to the builder.
                        EditorDB.BSeniorSubChain.GetDataReader(_selectCommand, (_IdbDataReader, _RowCount, _TotalCount) =>
                        {
                            #region 赋值

                            string _SeniorSubChain_BaseSKU = CConvert.ToString(_IdbDataReader["JWXS_BaseSKU"]);
                            string _SeniorSubChain_SourceFrom = CConvert.ToString(_IdbDataReader["JWXS_SourceFrom"]);

                            if (m_SelectType != EBatchEditSelectType.UnionSelect)
                            {
                                _ExportSB.Append(_SeniorSubChain_BaseSKU);
                                _ExportSB.Append(",");
                                _ExportSB.Append(_SeniorSubChain_SourceFrom);
                                _ExportSB.Append(",");


                                foreach (string p in ExportColumnConfig.SeniorSubChain_Batch)
                                {
                                    _ExportSB.Append("\"");
                                    // Each configured field is quoted and its inner quotes are
                                    // doubled.
                                    _ExportSB.Append(CConvert.ToString(_IdbDataReader[p]).Replace("\"", "\"\""));
                                    _ExportSB.Append("\",");
                                }

                                _ExportSB.Remove(_ExportSB.Length - 1, 1);
                                _ExportSB.Append("\r\n");
                            }
                            else
                            {
                                string _MasterSku = CConvert.ToString(_IdbDataReader["JWXSP_MasterSku"]);

                                _ExportSB.Append(_MasterSku);
                                _ExportSB.Append(",");
                                // For a master SKU like M-42, this column is 42.
                                _ExportSB.Append(_MasterSku.Split('-')[1]);
                                _ExportSB.Append(",");
                                _ExportSB.Append("\"");
                                _ExportSB.Append(CConvert.ToString(_IdbDataReader["JWXSP_MasterKeyword"]).Replace("\"", "\"\""));
                                _ExportSB.Append("\",");
                                _ExportSB.Append("\"");
                                _ExportSB.Append(CConvert.ToString(_IdbDataReader["JWXSP_MasterMarkedWords"]).Replace("\"", "\"\""));
                                _ExportSB.Append("\",");
                                #region 写入颜色等信息

                                foreach (string p in ExportColumnConfig.SeniorSubChain_Batch)
                                {
                                    _ExportSB.Append("\"");
                                    _ExportSB.Append(CConvert.ToString(_IdbDataReader[p]).Replace("\"", "\"\""));
                                    _ExportSB.Append("\",");
                                }

                                // The final comma is removed so the line has no empty trailing
                                // field.
                                _ExportSB.Remove(_ExportSB.Length - 1, 1);
                                #endregion
                                _ExportSB.Append("\r\n");

                            }
                            #endregion
                        });
                        // The builder's text is kept as the current result after each successful
                        // group.
                        SqlCode = _ExportSB.ToString();
                    }
                    catch (Exception er)
                    {
                        // Text from a failed group is discarded before the next group starts.
                        _ExportSB.Length = _BatchStart;
                        Prilarix.Control.App.Service<Editor.BLL.Common.Service.EditorConfigService>().Print.Error(er);
                    }
                }

                #endregion
                return SqlCode;
            }
            catch (Exception e)
            {
                // Failures before the group loop return an empty export for this table.
                Prilarix.Control.App.Service<Editor.BLL.Common.Service.EditorConfigService>().Print.Error("导出高级关联链接失败！", e);
                return string.Empty;
            }
        }

        /// <summary>
        /// 导出高级活动推荐
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string Export_SeniorAtlas_Batch(int _TaskTotalCount, int _TaskCurrentCount)
        {
            // Atlas export: the last of the six, with the same steps applied to the atlas table
            // and ExportColumnConfig.SeniorAtlas_Batch.
            try
            {
                string SqlCode = string.Empty;
                StringBuilder _ExportSB = new StringBuilder();

                #region 导出的列名

                List<string> IdeaColumn = new List<string>();
                if (m_SelectType == EBatchEditSelectType.UnionSelect)
                {
                    IdeaColumn.Add("JWXSP_MasterKeyword");
                    IdeaColumn.Add("JWXSP_MasterMarkedWords");
                }
                // The configured atlas columns follow the optional master names in the logical
                // list.
                IdeaColumn.AddRange(ExportColumnConfig.SeniorAtlas_Batch);


                #endregion
                if (GlobalTaskCommand.IsCancel)
                {

                    return string.Empty;
                }
                #region 构造SQL和查询列

                List<SqlColumn> _SelectColumn = new List<SqlColumn>();
                // Both key columns are qualified with JW_SeniorAtlas.TableName like the configured
                // ones.
                _SelectColumn.Add(new SqlColumn() { ColumnName = "JWXS_BaseSKU", TableName = Editor.Domain.EditorDB.JW_SeniorAtlas.TableName });
                _SelectColumn.Add(new SqlColumn() { ColumnName = "JWXS_SourceFrom", TableName = Editor.Domain.EditorDB.JW_SeniorAtlas.TableName });

                foreach (string p in IdeaColumn)
                {
                    if (p != "JWXSP_MasterKeyword" && p != "JWXSP_MasterMarkedWords")
                    {
                        _SelectColumn.Add(new SqlColumn() { ColumnName = p, TableName = Editor.Domain.EditorDB.JW_SeniorAtlas.TableName });
                    }
                }
                #endregion

                #region 分批导出

                // Groups are taken from m_ListIdea with EditorConfig.TaskCount as the splitting
                // size.
                foreach (List<long> _ListIdea in TaskSplitHelper<long>.SplitCollectionsByPer(m_ListIdea, EditorConfig.TaskCount))
                {

                    // This offset is where the group's rows start in the builder, and the catch
                    // uses it for rollback.
                    int _BatchStart = _ExportSB.Length;
                    try
                    {
                        List<SqlWhere> WhereList = new List<SqlWhere>();
                        SqlWhere _SqlWhere = DalFactory.EditorDB.SeniorAtlas.GetWhereContain(ESqlConnectionSign.OR, "JWXS_BaseSKU", _ListIdea);
                        WhereList.Add(_SqlWhere);

                        DbCommand _selectCommand = null;

                        if (m_SelectType == EBatchEditSelectType.UnionSelect)
                        {
                            _selectCommand = DalFactory.EditorDB.SeniorAtlas.GetSelectUnionCommand(_DbConnection, WhereList, null, null, _SelectColumn.ToArray());
                        }
                        else
                        {
                            _selectCommand = DalFactory.EditorDB.SeniorAtlas.GetSelectCommand(_DbConnection, WhereList, null, null, _SelectColumn.ToArray());
                        }
                        // The lambda appends one CSV line per atlas row.
                        EditorDB.BSeniorAtlas.GetDataReader(_selectCommand, (_IdbDataReader, _RowCount, _TotalCount) =>
                        {
                            #region 赋值

                            string _SeniorAtlas_BaseSKU = CConvert.ToString(_IdbDataReader["JWXS_BaseSKU"]);
                            string _SeniorAtlas_SourceFrom = CConvert.ToString(_IdbDataReader["JWXS_SourceFrom"]);

                            if (m_SelectType != EBatchEditSelectType.UnionSelect)
                            {
                                _ExportSB.Append(_SeniorAtlas_BaseSKU);
                                _ExportSB.Append(",");
                                _ExportSB.Append(_SeniorAtlas_SourceFrom);
                                _ExportSB.Append(",");


                                foreach (string p in ExportColumnConfig.SeniorAtlas_Batch)
                                {
                                    _ExportSB.Append("\"");
                                    _ExportSB.Append(CConvert.ToString(_IdbDataReader[p]).Replace("\"", "\"\""));
                                    _ExportSB.Append("\",");
                                }

                                // Removes the comma left by the field loop on a plain-select line.
                                _ExportSB.Remove(_ExportSB.Length - 1, 1);
                                _ExportSB.Append("\r\n");
                            }
                            else
                            {
                                string _MasterSku = CConvert.ToString(_IdbDataReader["JWXSP_MasterSku"]);

                                _ExportSB.Append(_MasterSku);
                                _ExportSB.Append(",");
                                // Only the second hyphen-separated part is written, so Q-5-X
                                // yields 5.
                                _ExportSB.Append(_MasterSku.Split('-')[1]);
                                _ExportSB.Append(",");
                                _ExportSB.Append("\"");
                                _ExportSB.Append(CConvert.ToString(_IdbDataReader["JWXSP_MasterKeyword"]).Replace("\"", "\"\""));
                                _ExportSB.Append("\",");
                                _ExportSB.Append("\"");
                                _ExportSB.Append(CConvert.ToString(_IdbDataReader["JWXSP_MasterMarkedWords"]).Replace("\"", "\"\""));
                                _ExportSB.Append("\",");
                                #region 写入颜色等信息

                                foreach (string p in ExportColumnConfig.SeniorAtlas_Batch)
                                {
                                    _ExportSB.Append("\"");
                                    _ExportSB.Append(CConvert.ToString(_IdbDataReader[p]).Replace("\"", "\"\""));
                                    _ExportSB.Append("\",");
                                }

                                // Removes the last comma of a union line before the break.
                                _ExportSB.Remove(_ExportSB.Length - 1, 1);
                                #endregion
                                _ExportSB.Append("\r\n");

                            }
                            #endregion
                        });
                        // The result now includes this group's rows after those of earlier
                        // successful groups.
                        SqlCode = _ExportSB.ToString();
                    }
                    catch (Exception er)
                    {
                        // A failed group leaves the builder exactly as it was before the group
                        // started.
                        _ExportSB.Length = _BatchStart;
                        Prilarix.Control.App.Service<Editor.BLL.Common.Service.EditorConfigService>().Print.Error(er);
                    }
                }

                #endregion
                // Returns the accumulated atlas lines, or an empty string if no group succeeded.
                return SqlCode;
            }
            catch (Exception e)
            {
                // Errors outside the group loop yield an empty atlas export after logging.
                Prilarix.Control.App.Service<Editor.BLL.Common.Service.EditorConfigService>().Print.Error("导出高级活动推荐失败！", e);
                return string.Empty;
            }
        }

    }
}
