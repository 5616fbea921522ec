/*
 * Exports seven database tables to CSV, one private method per table, all following the same
 * steps. Each method checks the shared _TaskCommand for cancellation and builds a select list of
 * rowguid, sID and the requested export columns. It then splits _SelectedUuid into batches and
 * builds one command per batch, filtered on rowguid and either date-limited or not, depending on
 * _ExportSelectModel.ReportFilter. Each result table is turned row by row into string arrays in
 * aReportColumn order and handed to BWriteCsv.WriteRange along with the progress counters.
 * Cancellation is checked before any work, inside each batch callback and at the end, and a caught
 * exception is logged and gives false.
 */
using App.Logging;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Common.Export;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.ImportExport.Export
{
    /// <summary>
    /// 导出csv
    /// </summary>
    public partial class TemplateExportCsv
    {
        /// <summary>
        /// 高端全息
        /// </summary>
        /// <param name="aExportColumn"></param>
        /// <param name="aReportColumn"></param>
        /// <param name="aTaskTotalCount"></param>
        /// <param name="aTaskCurrentCount"></param>
        /// <returns></returns>
        private bool ExportSeniorHolography(List<string> aExportColumn, List<string> aReportColumn, int aTaskTotalCount, int aTaskCurrentCount)
        {
            // Returns true when the selected rows were all read with no cancellation, and also
            // when nothing is selected. Returns false when cancelled or when an exception is
            // caught. Works on the shared fields _TaskCommand, _SelectedUuid, _ExportSelectModel
            // and _DbConnection.
            try
            {
                // Checked first so that a task already cancelled builds no column list and runs no
                // query.
                if (_TaskCommand.IsCancel)
                {
                    return false;
                }
                // rowguid and sID always head the select list, so aReportColumn may name them even
                // when aExportColumn does not. All columns are qualified with this table's name.
                List<SqlColumn> _SelectColumn = new List<SqlColumn>();
                _SelectColumn.Add(new SqlColumn { ColumnName = "rowguid", TableName = JW_SeniorHolography.TableName });
                _SelectColumn.Add(new SqlColumn { ColumnName = "sID", TableName = JW_SeniorHolography.TableName });
                foreach (var item in aExportColumn)
                {
                    // These two names are never selected from the database; their values are
                    // filled in as constants when the output rows are built.
                    if (item == "_DsType" || item == "_ErrorID")
                    {
                        continue;
                    }
                    _SelectColumn.Add(new SqlColumn { ColumnName = item, TableName = JW_SeniorHolography.TableName });
                }
                // An empty or null selection counts as success: true comes back with no command
                // run and nothing written.
                if (_SelectedUuid == null || _SelectedUuid.Count == 0)
                {
                    return true;
                }
                //需要分组查
                foreach (List<long> sids in TaskSplitHelper<long>.SplitCollectionsByPer(_SelectedUuid, EditorConfig.TaskCount))
                {
                    // Each batch gets its own where list holding one condition: an AND containment
                    // test of the rowguid column against that batch's ids. Each query therefore
                    // reads only the rows of its own batch.
                    List<SqlWhere> _SqlWhere = new List<SqlWhere>();
                    SqlWhere _Where = DalFactory.EditorDB.SeniorHolography.GetWhereContain(ESqlConnectionSign.And, "rowguid", sids);
                    _SqlWhere.Add(_Where);
                    DbCommand _Command = null;
                    // With the report filter on, the full command is limited to the
                    // StartDate..EndDate range. Otherwise the union command is built over
                    // _DbConnection with no date limit. Both take the same rowguid filter and column
                    // list.
                    if (_ExportSelectModel.ReportFilter.IsShowReport)
                    {
                        _Command = DalFactory.EditorDB.SeniorHolography.GetSelectFullCommand(_DbConnection, _ExportSelectModel.ReportFilter.StartDate, _ExportSelectModel.ReportFilter.EndDate, _SqlWhere, null, null, _SelectColumn.ToArray());
                    }
                    else
                    {
                        _Command = DalFactory.EditorDB.SeniorHolography.GetSelectUnionCommand(_DbConnection, _SqlWhere, null, null, _SelectColumn.ToArray());
                    }
                    // GetDataReader hands each result table to this callback. The callback returns
                    // false on cancel, and otherwise returns WriteRange's result. The value
                    // GetDataReader returns is not read, so this method's final result rests only
                    // on the cancel flag checked after the loop.
                    BSeniorHolography.GetDataReader(_Command, (table) =>
                    {
                        if (_TaskCommand.IsCancel)
                        {
                            return false;
                        }
                        // All rows of one table are gathered first and then written in a single
                        // WriteRange call.
                        List<string[]> rows = new List<string[]>();
                        foreach (var row in table.Rows)
                        {
                            // One slot per report column, in report-column order. For example,
                            // aReportColumn ["_DsType", "sID", "_ErrorID"] with a row whose sID is
                            // 17 gives ["3", "17", "0"].
                            string[] exportRows = new string[aReportColumn.Count];
                            for (int i = 0; i < aReportColumn.Count; i++)
                            {
                                string iColumn = aReportColumn[i];
                                switch (iColumn)
                                {
                                    // Every exported row of this table gets "3" here, whatever is
                                    // in the database.
                                    case "_DsType":
                                        exportRows[i] = "3";
                                        break;
                                    // "_ErrorID" is always written as "0" by this export.
                                    case "_ErrorID":
                                        exportRows[i] = "0";
                                        break;
                                    default:
                                        // Any other name indexes the row by column name, and a
                                        // null value becomes an empty string. Each such name must
                                        // therefore be one the query selected: rowguid, sID or an
                                        // entry of aExportColumn.
                                        exportRows[i] = row[iColumn] == null ? "" : row[iColumn].ToString();
                                        break;
                                }
                            }
                            rows.Add(exportRows);
                        }
                        // The same aTaskTotalCount and aTaskCurrentCount go to every call, for
                        // every batch. This method never advances them itself.
                        return BWriteCsv.WriteRange(_TaskCommand, rows, aTaskTotalCount, aTaskCurrentCount);
                    });
                }
                // A cancel that arrives during or after the last batch still turns the result into
                // false, even though WriteRange has already been called for the earlier tables.
                if (_TaskCommand.IsCancel)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                // Catches anything thrown inside the try, including from command building and from
                // the callback if GetDataReader passes it on. The exception is logged with this
                // table's message and the method returns false; rows already handed to WriteRange
                // are not taken back.
                LogContext.GetLogger().Print.Error("导出-3d全息数据库异常", ex);
                return false;
            }
        }

        /// <summary>
        /// 高端防伪
        /// </summary>
        /// <param name="aExportColumn"></param>
        /// <param name="aReportColumn"></param>
        /// <param name="aTaskTotalCount"></param>
        /// <param name="aTaskCurrentCount"></param>
        /// <returns></returns>
        private bool ExportSeniorCard(List<string> aExportColumn, List<string> aReportColumn, int aTaskTotalCount, int aTaskCurrentCount)
        {
            // Same flow as the holography export, but every column, condition, command and reader
            // here belongs to the SeniorCard table. The result is true on completion or an empty
            // selection, and false on cancel or a caught exception.
            try
            {
                // Stops before any query is built if the task is already cancelled.
                if (_TaskCommand.IsCancel)
                {
                    return false;
                }
                // rowguid and sID are always selected, ahead of the caller's columns. The two
                // synthetic names are filtered out just below.
                List<SqlColumn> _SelectColumn = new List<SqlColumn>();
                _SelectColumn.Add(new SqlColumn { ColumnName = "rowguid", TableName = JW_SeniorCard.TableName });
                _SelectColumn.Add(new SqlColumn { ColumnName = "sID", TableName = JW_SeniorCard.TableName });
                foreach (var item in aExportColumn)
                {
                    if (item == "_DsType" || item == "_ErrorID")
                    {
                        continue;
                    }
                    _SelectColumn.Add(new SqlColumn { ColumnName = item, TableName = JW_SeniorCard.TableName });
                }

                // This check comes after the column list is built, so an empty selection still
                // builds that list but runs no query and returns true.
                if (_SelectedUuid == null || _SelectedUuid.Count == 0)
                {
                    return true;
                }
                // One command and one reader call per batch of ids. Batch size comes from
                // EditorConfig.TaskCount.
                foreach (List<long> sids in TaskSplitHelper<long>.SplitCollectionsByPer(_SelectedUuid, EditorConfig.TaskCount))
                {
                    List<SqlWhere> _SqlWhere = new List<SqlWhere>();
                    // The rowguid containment condition built from the current batch's ids is the
                    // only where condition.
                    SqlWhere _Where = DalFactory.EditorDB.SeniorCard.GetWhereContain(ESqlConnectionSign.And, "rowguid", sids);
                    _SqlWhere.Add(_Where);
                    DbCommand _Command = null;
                    // When IsShowReport is on, StartDate and EndDate go to the full command. Both
                    // branches share the same where list and column array.
                    if (_ExportSelectModel.ReportFilter.IsShowReport)
                    {
                        _Command = DalFactory.EditorDB.SeniorCard.GetSelectFullCommand(_DbConnection, _ExportSelectModel.ReportFilter.StartDate, _ExportSelectModel.ReportFilter.EndDate, _SqlWhere, null, null, _SelectColumn.ToArray());
                    }
                    else
                    {
                        _Command = DalFactory.EditorDB.SeniorCard.GetSelectUnionCommand(_DbConnection, _SqlWhere, null, null, _SelectColumn.ToArray());
                    }

                    // The rows come through the BSeniorCard reader, while the command comes from
                    // the DalFactory SeniorCard object. Both must refer to the same table for the
                    // column names to line up.
                    BSeniorCard.GetDataReader(_Command, (table) =>
                    {
                        // Checked once per result table, so a cancel stops further tables from
                        // being converted and written.
                        if (_TaskCommand.IsCancel)
                        {
                            return false;
                        }

                        List<string[]> rows = new List<string[]>();
                        foreach (var row in table.Rows)
                        {
                            // The array length equals aReportColumn.Count, so CSV rows from this
                            // table line up with the report header order.
                            string[] exportRows = new string[aReportColumn.Count];
                            for (int i = 0; i < aReportColumn.Count; i++)
                            {
                                string iColumn = aReportColumn[i];
                                switch (iColumn)
                                {
                                    case "_DsType":
                                        exportRows[i] = "3";
                                        break;
                                    case "_ErrorID":
                                        exportRows[i] = "0";
                                        break;
                                    default:
                                        // Names other than the two synthetic ones must exist in
                                        // the selected result. Null values are written as empty
                                        // strings.
                                        exportRows[i] = row[iColumn] == null ? "" : row[iColumn].ToString();
                                        break;
                                }
                            }
                            rows.Add(exportRows);
                        }
                        // The callback's return value is WriteRange's own result for this table's
                        // rows.
                        return BWriteCsv.WriteRange(_TaskCommand, rows, aTaskTotalCount, aTaskCurrentCount);
                    });
                }
                // The final result depends only on the cancel flag here, not on what WriteRange
                // returned.
                if (_TaskCommand.IsCancel)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any exception is logged under this table's own message and turned into false.
                LogContext.GetLogger().Print.Error("导出-3D水印标签数据库异常", ex);
                return false;
            }
        }

        /// <summary>
        /// 高端热点
        /// </summary>
        /// <param name="aExportColumn"></param>
        /// <param name="aReportColumn"></param>
        /// <param name="aTaskTotalCount"></param>
        /// <param name="aTaskCurrentCount"></param>
        /// <returns></returns>
        private bool ExportSeniorHotspotGuide(List<string> aExportColumn, List<string> aReportColumn, int aTaskTotalCount, int aTaskCurrentCount)
        {
            // Exports the SeniorHotspotGuide table in the same way as the other methods here. The
            // columns, where condition and command all come from that table, and the rows go
            // through the BSeniorHotspotGuide reader.
            try
            {
                // A task cancelled before this export begins returns false at once.
                if (_TaskCommand.IsCancel)
                {
                    return false;
                }
                // The list always starts with rowguid and sID, then each requested column in the
                // caller's order, skipping the synthetic "_DsType" and "_ErrorID".
                List<SqlColumn> _SelectColumn = new List<SqlColumn>();
                _SelectColumn.Add(new SqlColumn { ColumnName = "rowguid", TableName = JW_SeniorHotspotGuide.TableName });
                _SelectColumn.Add(new SqlColumn { ColumnName = "sID", TableName = JW_SeniorHotspotGuide.TableName });
                foreach (var item in aExportColumn)
                {
                    if (item == "_DsType" || item == "_ErrorID")
                    {
                        continue;
                    }
                    _SelectColumn.Add(new SqlColumn { ColumnName = item, TableName = JW_SeniorHotspotGuide.TableName });
                }
                // No selected ids means no query and a true result.
                if (_SelectedUuid == null || _SelectedUuid.Count == 0)
                {
                    return true;
                }
                foreach (List<long> sids in TaskSplitHelper<long>.SplitCollectionsByPer(_SelectedUuid, EditorConfig.TaskCount))
                {
                    List<SqlWhere> _SqlWhere = new List<SqlWhere>();
                    // The batch's ids are matched against the rowguid column of this table.
                    SqlWhere _Where = DalFactory.EditorDB.SeniorHotspotGuide.GetWhereContain(ESqlConnectionSign.And, "rowguid", sids);
                    _SqlWhere.Add(_Where);
                    DbCommand _Command = null;
                    if (_ExportSelectModel.ReportFilter.IsShowReport)
                    {
                        _Command = DalFactory.EditorDB.SeniorHotspotGuide.GetSelectFullCommand(_DbConnection, _ExportSelectModel.ReportFilter.StartDate, _ExportSelectModel.ReportFilter.EndDate, _SqlWhere, null, null, _SelectColumn.ToArray());
                    }
                    else
                    {
                        _Command = DalFactory.EditorDB.SeniorHotspotGuide.GetSelectUnionCommand(_DbConnection, _SqlWhere, null, null, _SelectColumn.ToArray());
                    }
                    // Each table the reader produces is checked for cancel, converted to string
                    // arrays and written with WriteRange.
                    BSeniorHotspotGuide.GetDataReader(_Command, (table) =>
                    {
                        if (_TaskCommand.IsCancel)
                        {
                            return false;
                        }

                        List<string[]> rows = new List<string[]>();
                        foreach (var row in table.Rows)
                        {
                            // For example, a report list of five names gives five strings per row,
                            // with synthetic names filled by constants and the rest read from the
                            // row.
                            string[] exportRows = new string[aReportColumn.Count];
                            for (int i = 0; i < aReportColumn.Count; i++)
                            {
                                string iColumn = aReportColumn[i];
                                switch (iColumn)
                                {
                                    case "_DsType":
                                        // Fixed value "3" for this column in every row, the same
                                        // as in the other exports in this class.
                                        exportRows[i] = "3";
                                        break;
                                    case "_ErrorID":
                                        exportRows[i] = "0";
                                        break;
                                    default:
                                        // A null cell value is written as an empty string;
                                        // otherwise the value's ToString text is written.
                                        exportRows[i] = row[iColumn] == null ? "" : row[iColumn].ToString();
                                        break;
                                }
                            }
                            rows.Add(exportRows);
                        }
                        // The progress counters are passed through as given; the same pair is used
                        // for every batch.
                        return BWriteCsv.WriteRange(_TaskCommand, rows, aTaskTotalCount, aTaskCurrentCount);
                    });
                }
                // Even after all batches are done, a cancel seen here makes the method report
                // false.
                if (_TaskCommand.IsCancel)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any exception from building or running a batch query is logged with this table's
                // message, and the method returns false.
                LogContext.GetLogger().Print.Error("导出-AR热点导览数据库异常", ex);
                return false;
            }
        }

        /// <summary>
        /// 高端首标
        /// </summary>
        /// <param name="aExportColumn"></param>
        /// <param name="aReportColumn"></param>
        /// <param name="aTaskTotalCount"></param>
        /// <param name="aTaskCurrentCount"></param>
        /// <returns></returns>
        private bool ExportSeniorHeaderAtlas(List<string> aExportColumn, List<string> aReportColumn, int aTaskTotalCount, int aTaskCurrentCount)
        {
            // Exports the SeniorHeaderAtlas table. Its selection, batching, date choice and row
            // conversion match the other exports in this class.
            try
            {
                if (_TaskCommand.IsCancel)
                {
                    return false;
                }
                // rowguid and sID go first; the rest follow the order of aExportColumn, minus the
                // two synthetic names.
                List<SqlColumn> _SelectColumn = new List<SqlColumn>();
                _SelectColumn.Add(new SqlColumn { ColumnName = "rowguid", TableName = JW_SeniorHeaderAtlas.TableName });
                _SelectColumn.Add(new SqlColumn { ColumnName = "sID", TableName = JW_SeniorHeaderAtlas.TableName });
                foreach (var item in aExportColumn)
                {
                    if (item == "_DsType" || item == "_ErrorID")
                    {
                        continue;
                    }
                    _SelectColumn.Add(new SqlColumn { ColumnName = item, TableName = JW_SeniorHeaderAtlas.TableName });
                }
                // Returns true without touching the database when nothing is selected.
                if (_SelectedUuid == null || _SelectedUuid.Count == 0)
                {
                    return true;
                }
                foreach (List<long> sids in TaskSplitHelper<long>.SplitCollectionsByPer(_SelectedUuid, EditorConfig.TaskCount))
                {
                    List<SqlWhere> _SqlWhere = new List<SqlWhere>();
                    // A single AND condition limits the query to the rowguid values in this batch.
                    SqlWhere _Where = DalFactory.EditorDB.SeniorHeaderAtlas.GetWhereContain(ESqlConnectionSign.And, "rowguid", sids);
                    _SqlWhere.Add(_Where);
                    DbCommand _Command = null;
                    if (_ExportSelectModel.ReportFilter.IsShowReport)
                    {
                        // The date-limited full command is used only when the report filter's
                        // IsShowReport is set.
                        _Command = DalFactory.EditorDB.SeniorHeaderAtlas.GetSelectFullCommand(_DbConnection, _ExportSelectModel.ReportFilter.StartDate, _ExportSelectModel.ReportFilter.EndDate, _SqlWhere, null, null, _SelectColumn.ToArray());
                    }
                    else
                    {
                        _Command = DalFactory.EditorDB.SeniorHeaderAtlas.GetSelectUnionCommand(_DbConnection, _SqlWhere, null, null, _SelectColumn.ToArray());
                    }
                    // The callback returns false on cancel. Otherwise it returns whatever
                    // WriteRange reports for this table's rows.
                    BSeniorHeaderAtlas.GetDataReader(_Command, (table) =>
                    {
                        if (_TaskCommand.IsCancel)
                        {
                            return false;
                        }

                        List<string[]> rows = new List<string[]>();
                        foreach (var row in table.Rows)
                        {
                            // Each output row is built fresh per source row, with one string per
                            // report column.
                            string[] exportRows = new string[aReportColumn.Count];
                            for (int i = 0; i < aReportColumn.Count; i++)
                            {
                                string iColumn = aReportColumn[i];
                                switch (iColumn)
                                {
                                    case "_DsType":
                                        exportRows[i] = "3";
                                        break;
                                    case "_ErrorID":
                                        exportRows[i] = "0";
                                        break;
                                    default:
                                        // Report column names must match selected column names for
                                        // this lookup to find a value.
                                        exportRows[i] = row[iColumn] == null ? "" : row[iColumn].ToString();
                                        break;
                                }
                            }
                            rows.Add(exportRows);
                        }
                        return BWriteCsv.WriteRange(_TaskCommand, rows, aTaskTotalCount, aTaskCurrentCount);
                    });
                }
                // Final cancel check: true is returned only when the flag is still clear.
                if (_TaskCommand.IsCancel)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                // Errors in this export are logged with this message before false is returned.
                LogContext.GetLogger().Print.Error("导出高端首标防伪数据库异常-", ex);
                return false;
            }
        }

        /// <summary>
        /// 高级包装子链标签
        /// </summary>
        /// <param name="aExportColumn"></param>
        /// <param name="aReportColumn"></param>
        /// <param name="aTaskTotalCount"></param>
        /// <param name="aTaskCurrentCount"></param>
        /// <returns></returns>
        private bool ExportSeniorGoodsCardSubChain(List<string> aExportColumn, List<string> aReportColumn, int aTaskTotalCount, int aTaskCurrentCount)
        {
            // Exports the SeniorGoodsCardSubChain table through the same select, batch, convert
            // and write steps as the exports above.
            try
            {
                // Returns false immediately when the task has been cancelled.
                if (_TaskCommand.IsCancel)
                {
                    return false;
                }
                // The two id columns are always selected, qualified with this table's name.
                List<SqlColumn> _SelectColumn = new List<SqlColumn>();
                _SelectColumn.Add(new SqlColumn { ColumnName = "rowguid", TableName = JW_SeniorGoodsCardSubChain.TableName });
                _SelectColumn.Add(new SqlColumn { ColumnName = "sID", TableName = JW_SeniorGoodsCardSubChain.TableName });
                foreach (var item in aExportColumn)
                {
                    if (item == "_DsType" || item == "_ErrorID")
                    {
                        continue;
                    }
                    _SelectColumn.Add(new SqlColumn { ColumnName = item, TableName = JW_SeniorGoodsCardSubChain.TableName });
                }
                // An empty selection ends the export with success and no query.
                if (_SelectedUuid == null || _SelectedUuid.Count == 0)
                {
                    return true;
                }
                foreach (List<long> sids in TaskSplitHelper<long>.SplitCollectionsByPer(_SelectedUuid, EditorConfig.TaskCount))
                {
                    List<SqlWhere> _SqlWhere = new List<SqlWhere>();
                    // The batch ids feed a rowguid containment test on this table.
                    SqlWhere _Where = DalFactory.EditorDB.SeniorGoodsCardSubChain.GetWhereContain(ESqlConnectionSign.And, "rowguid", sids);
                    _SqlWhere.Add(_Where);
                    DbCommand _Command = null;
                    if (_ExportSelectModel.ReportFilter.IsShowReport)
                    {
                        _Command = DalFactory.EditorDB.SeniorGoodsCardSubChain.GetSelectFullCommand(_DbConnection, _ExportSelectModel.ReportFilter.StartDate, _ExportSelectModel.ReportFilter.EndDate, _SqlWhere, null, null, _SelectColumn.ToArray());
                    }
                    else
                    {
                        _Command = DalFactory.EditorDB.SeniorGoodsCardSubChain.GetSelectUnionCommand(_DbConnection, _SqlWhere, null, null, _SelectColumn.ToArray());
                    }
                    // Rows of each result table are converted in report-column order and written
                    // in one WriteRange call.
                    BSeniorGoodsCardSubChain.GetDataReader(_Command, (table) =>
                    {
                        if (_TaskCommand.IsCancel)
                        {
                            return false;
                        }

                        List<string[]> rows = new List<string[]>();
                        foreach (var row in table.Rows)
                        {
                            string[] exportRows = new string[aReportColumn.Count];
                            for (int i = 0; i < aReportColumn.Count; i++)
                            {
                                string iColumn = aReportColumn[i];
                                switch (iColumn)
                                {
                                    case "_DsType":
                                        // "_DsType" is fixed at "3" and "_ErrorID" at "0" in every
                                        // row.
                                        exportRows[i] = "3";
                                        break;
                                    case "_ErrorID":
                                        exportRows[i] = "0";
                                        break;
                                    default:
                                        exportRows[i] = row[iColumn] == null ? "" : row[iColumn].ToString();
                                        break;
                                }
                            }
                            rows.Add(exportRows);
                        }
                        return BWriteCsv.WriteRange(_TaskCommand, rows, aTaskTotalCount, aTaskCurrentCount);
                    });
                }
                // The result after the loop reflects only cancellation, not the outcome of
                // WriteRange.
                if (_TaskCommand.IsCancel)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                // Exceptions are logged with this message and give false.
                LogContext.GetLogger().Print.Error("导出-联动防伪包装子链标签数据库异常", ex);
                return false;
            }
        }

        /// <summary>
        /// 高级包装标签
        /// </summary>
        /// <param name="aExportColumn"></param>
        /// <param name="aReportColumn"></param>
        /// <param name="aTaskTotalCount"></param>
        /// <param name="aTaskCurrentCount"></param>
        /// <returns></returns>
        private bool ExportSeniorGoodsCardSlogan(List<string> aExportColumn, List<string> aReportColumn, int aTaskTotalCount, int aTaskCurrentCount)
        {
            // Exports the SeniorGoodsCardSlogan table in the same batched way as the exports
            // above, through its own DAL object and the BSeniorGoodsCardSlogan reader.
            try
            {
                if (_TaskCommand.IsCancel)
                {
                    return false;
                }
                // The select list holds rowguid, sID and each requested column except "_DsType"
                // and "_ErrorID".
                List<SqlColumn> _SelectColumn = new List<SqlColumn>();
                _SelectColumn.Add(new SqlColumn { ColumnName = "rowguid", TableName = JW_SeniorGoodsCardSlogan.TableName });
                _SelectColumn.Add(new SqlColumn { ColumnName = "sID", TableName = JW_SeniorGoodsCardSlogan.TableName });
                foreach (var item in aExportColumn)
                {
                    if (item == "_DsType" || item == "_ErrorID")
                    {
                        continue;
                    }
                    _SelectColumn.Add(new SqlColumn { ColumnName = item, TableName = JW_SeniorGoodsCardSlogan.TableName });
                }
                // No selected ids: returns true and writes nothing.
                if (_SelectedUuid == null || _SelectedUuid.Count == 0)
                {
                    return true;
                }
                foreach (List<long> sids in TaskSplitHelper<long>.SplitCollectionsByPer(_SelectedUuid, EditorConfig.TaskCount))
                {
                    List<SqlWhere> _SqlWhere = new List<SqlWhere>();
                    // Each batch is filtered by matching its ids against the rowguid column.
                    SqlWhere _Where = DalFactory.EditorDB.SeniorGoodsCardSlogan.GetWhereContain(ESqlConnectionSign.And, "rowguid", sids);
                    _SqlWhere.Add(_Where);
                    DbCommand _Command = null;
                    if (_ExportSelectModel.ReportFilter.IsShowReport)
                    {
                        _Command = DalFactory.EditorDB.SeniorGoodsCardSlogan.GetSelectFullCommand(_DbConnection, _ExportSelectModel.ReportFilter.StartDate, _ExportSelectModel.ReportFilter.EndDate, _SqlWhere, null, null, _SelectColumn.ToArray());
                    }
                    else
                    {
                        _Command = DalFactory.EditorDB.SeniorGoodsCardSlogan.GetSelectUnionCommand(_DbConnection, _SqlWhere, null, null, _SelectColumn.ToArray());
                    }
                    // The callback returns false on cancel, or else WriteRange's result for the
                    // table. Conversion and writing happen inside it.
                    BSeniorGoodsCardSlogan.GetDataReader(_Command, (table) =>
                    {
                        if (_TaskCommand.IsCancel)
                        {
                            return false;
                        }

                        List<string[]> rows = new List<string[]>();
                        foreach (var row in table.Rows)
                        {
                            string[] exportRows = new string[aReportColumn.Count];
                            for (int i = 0; i < aReportColumn.Count; i++)
                            {
                                string iColumn = aReportColumn[i];
                                switch (iColumn)
                                {
                                    case "_DsType":
                                        exportRows[i] = "3";
                                        break;
                                    case "_ErrorID":
                                        exportRows[i] = "0";
                                        break;
                                    default:
                                        // Non-synthetic report names are read from the row by
                                        // name, and null becomes an empty string.
                                        exportRows[i] = row[iColumn] == null ? "" : row[iColumn].ToString();
                                        break;
                                }
                            }
                            rows.Add(exportRows);
                        }
                        return BWriteCsv.WriteRange(_TaskCommand, rows, aTaskTotalCount, aTaskCurrentCount);
                    });
                }
                // A cancel flag set during the batches turns the final result into false.
                if (_TaskCommand.IsCancel)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                // This message is the same text the sub-chain export logs, so log lines alone do
                // not tell which of the two exports failed.
                LogContext.GetLogger().Print.Error("导出-联动防伪包装子链标签数据库异常", ex);
                return false;
            }
        }

        /// <summary>
        /// 高端至尊
        /// </summary>
        /// <param name="aExportColumn"></param>
        /// <param name="aReportColumn"></param>
        /// <param name="aTaskTotalCount"></param>
        /// <param name="aTaskCurrentCount"></param>
        /// <returns></returns>
        private bool ExportSeniorSupremeGoods(List<string> aExportColumn, List<string> aReportColumn, int aTaskTotalCount, int aTaskCurrentCount)
        {
            // Exports the SeniorSupremeGoods table. The query, batching and CSV row layout are the
            // same as in the other six exports in this class.
            try
            {
                if (_TaskCommand.IsCancel)
                {
                    return false;
                }
                // rowguid and sID are selected first, then the caller's columns without the
                // synthetic names.
                List<SqlColumn> _SelectColumn = new List<SqlColumn>();
                _SelectColumn.Add(new SqlColumn { ColumnName = "rowguid", TableName = JW_SeniorSupremeGoods.TableName });
                _SelectColumn.Add(new SqlColumn { ColumnName = "sID", TableName = JW_SeniorSupremeGoods.TableName });
                foreach (var item in aExportColumn)
                {
                    if (item == "_DsType" || item == "_ErrorID")
                    {
                        continue;
                    }
                    _SelectColumn.Add(new SqlColumn { ColumnName = item, TableName = JW_SeniorSupremeGoods.TableName });
                }
                // Nothing selected gives true with no database access.
                if (_SelectedUuid == null || _SelectedUuid.Count == 0)
                {
                    return true;
                }
                // Ids are handled in batches sized by EditorConfig.TaskCount, each with its own
                // command and reader call.
                foreach (List<long> sids in TaskSplitHelper<long>.SplitCollectionsByPer(_SelectedUuid, EditorConfig.TaskCount))
                {
                    List<SqlWhere> _SqlWhere = new List<SqlWhere>();
                    SqlWhere _Where = DalFactory.EditorDB.SeniorSupremeGoods.GetWhereContain(ESqlConnectionSign.And, "rowguid", sids);
                    _SqlWhere.Add(_Where);
                    DbCommand _Command = null;
                    if (_ExportSelectModel.ReportFilter.IsShowReport)
                    {
                        // The date range from the report filter applies only on this branch; the
                        // union command below has no date limit.
                        _Command = DalFactory.EditorDB.SeniorSupremeGoods.GetSelectFullCommand(_DbConnection, _ExportSelectModel.ReportFilter.StartDate, _ExportSelectModel.ReportFilter.EndDate, _SqlWhere, null, null, _SelectColumn.ToArray());
                    }
                    else
                    {
                        _Command = DalFactory.EditorDB.SeniorSupremeGoods.GetSelectUnionCommand(_DbConnection, _SqlWhere, null, null, _SelectColumn.ToArray());
                    }
                    // Each result table is checked for cancel, converted into report-ordered
                    // string arrays and written through WriteRange.
                    BSeniorSupremeGoods.GetDataReader(_Command, (table) =>
                    {
                        if (_TaskCommand.IsCancel)
                        {
                            return false;
                        }

                        List<string[]> rows = new List<string[]>();
                        foreach (var row in table.Rows)
                        {
                            string[] exportRows = new string[aReportColumn.Count];
                            for (int i = 0; i < aReportColumn.Count; i++)
                            {
                                string iColumn = aReportColumn[i];
                                switch (iColumn)
                                {
                                    case "_DsType":
                                        exportRows[i] = "3";
                                        break;
                                    case "_ErrorID":
                                        exportRows[i] = "0";
                                        break;
                                    default:
                                        // A column missing from the selected result cannot be
                                        // looked up here. Only rowguid, sID and the export columns
                                        // are available by name.
                                        exportRows[i] = row[iColumn] == null ? "" : row[iColumn].ToString();
                                        break;
                                }
                            }
                            rows.Add(exportRows);
                        }
                        return BWriteCsv.WriteRange(_TaskCommand, rows, aTaskTotalCount, aTaskCurrentCount);
                    });
                }
                // Returns false if cancellation was requested at any point before this check, and
                // true otherwise.
                if (_TaskCommand.IsCancel)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any exception inside the try is logged with this message, and the method returns
                // false.
                LogContext.GetLogger().Print.Error("导出高端全过程数据库异常", ex);
                return false;
            }
        }
    }
}
