/*
 * Writes rows from seven detail tables into one CSV export, with one private method per table and
 * the same steps in each. Each method builds a column list that starts with ExecId and
 * IsNeedingDelete, splits _SelectedUuid into key batches using EditorConfig.TaskCount, and asks
 * the table's object under DalFactory.EditorDB for a select command for each batch. It then
 * streams that command's rows through the matching B-prefixed class's GetDataReader into the
 * shared WriteCsv writer. All seven read the same instance state: _TaskCommand for cancellation,
 * _ExportSelectModel.ReportFilter to pick the command type and date range, _DbConnection for the
 * commands, and _SelectedUuid for the keys. Every method catches every exception, logs it and
 * returns false, so callers see only a success flag.
 */
using App.Logging;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Common.Export;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace Editor.BLL.ImportExport.Export {
    public partial class TemplateExportCsv {
        /// <param name="aExportColumn">导出列</param>
        /// <param name="aReportColumn">关联列</param>
        private bool ExportFromSeniorHunter(List<string> aExportColumn, List<string> aReportColumn, int aTaskTotalCount, int aTaskCurrentCount) {
            // Exports the chosen columns of every record whose ExecId is in _SelectedUuid to the CSV
            // writer, batch by batch. It returns true when the export finishes or there is nothing
            // to export. It returns false on cancellation or on any exception.
            try {
                // Checked before any work, so a task cancelled before this source starts returns
                // false without building a command or touching WriteCsv.
                if (_TaskCommand.IsCancel) {
                    return false;
                }

                // Column order is fixed: ExecId first, IsNeedingDelete second, then the requested
                // columns in the order given. Every SqlColumn carries this table's name.
                List<SqlColumn> _SelectColumn = new List<SqlColumn>();
				//要把ExecId列查出来
                _SelectColumn.Add(new SqlColumn() { ColumnName = "ExecId", TableName = JW_SeniorHunter.TableName });
                   
                //初始标记列
                _SelectColumn.Add(new SqlColumn() { ColumnName = "IsNeedingDelete", TableName = JW_SeniorHunter.TableName });
                

                // Requested names are copied as given, and a name unknown to the table is not
                // filtered here. For example, ["Title","DelFlag","Price"] yields ExecId,
                // IsNeedingDelete, Title, Price.
                foreach (string _Column in aExportColumn) {
                    // DelFlag and LastModifyTime are dropped even when requested, so they never
                    // reach the command. The string comparison is exact and case-sensitive, so
                    // "delflag" would still be added.
                    if (_Column == "DelFlag" || _Column == "LastModifyTime") {
                        continue;
                    }
                    _SelectColumn.Add(new SqlColumn() { ColumnName = _Column, TableName = JW_SeniorHunter.TableName });
                }
                // This test comes after the column list is built. A null or empty _SelectedUuid
                // returns true with no query run and nothing written.
                if (this._SelectedUuid == null || this._SelectedUuid.Count == 0) {
                    return true;
                }
                // Each key batch becomes its own command and its own reader pass, and rows are
                // appended to WriteCsv in batch order. Rows from earlier batches stay written if a
                // later batch throws.
                foreach (List<long> keys in TaskSplitHelper<long>.SplitCollectionsByPer(this._SelectedUuid, EditorConfig.TaskCount)) {
                    List<SqlWhere> _SqlWheres = new List<SqlWhere>();
                    // The only filter is a contains condition on ExecId over this batch's keys,
                    // joined with And. _SqlWheres is rebuilt per batch, so one batch's filter
                    // never carries into the next.
                    var _SqlWhere = DalFactory.EditorDB.SeniorHunter.GetWhereContain(ESqlConnectionSign.And, "ExecId", keys);
                    _SqlWheres.Add(_SqlWhere);

                    DbCommand _DbCommand = null;
                    // With IsShowReport set, the full command is built with the filter's StartDate
                    // and EndDate. Otherwise the union command is built with no date range. Both
                    // get the same where list and columns, and null for the two arguments between
                    // them.
                    if (_ExportSelectModel.ReportFilter.IsShowReport) {
                        _DbCommand = DalFactory.EditorDB.SeniorHunter.GetSelectFullCommand(this._DbConnection, _ExportSelectModel.ReportFilter.StartDate, _ExportSelectModel.ReportFilter.EndDate, _SqlWheres, null, null, _SelectColumn.ToArray());
                    }
                    else {
                        _DbCommand = DalFactory.EditorDB.SeniorHunter.GetSelectUnionCommand(this._DbConnection, _SqlWheres, null, null, _SelectColumn.ToArray());
                    }
                    // The callback needs GetDataReader to pass it a DbDataReader; any other type
                    // makes the cast throw InvalidCastException. WriteData receives the reader
                    // itself, so reading the rows happens inside WriteCsv.
                    BSeniorHunter.GetDataReader(_DbCommand, (dataReader) => {
                        var reader = (DbDataReader)dataReader;
                        WriteCsv.WriteData(reader);
                    });
                }

                // Checked again only after all batches are written. A cancel seen here returns
                // false even though every row has already gone to WriteCsv.
                if (_TaskCommand.IsCancel) {
                    return false;
                }

                return true;
            }
            catch (Exception ex) {
                // Failures from building columns, building commands, reading or writing all end
                // here. They are logged with a message naming this source and reported as false,
                // the same value a cancellation returns.
                LogContext.GetLogger().Print.Error("从Hunter缓存库中取数据时发生异常.", ex);
                return false;
            }
        }

        /// <summary>
        /// Repeats ExportFromSeniorHunter's steps with JW_SeniorIndustryAdvancedStyle's table name,
        /// the SeniorIndustryAdvancedStyle object under DalFactory.EditorDB,
        /// BSeniorIndustryAdvancedStyle's reader and its own log message. A change to one of these
        /// methods usually has to be made in all seven.
        /// </summary>
        private bool ExportFromSeniorIndustryAdvancedStyle(List<string> aExportColumn, List<string> aReportColumn, int aTaskTotalCount, int aTaskCurrentCount) {
            try {
                if (_TaskCommand.IsCancel) {
                    return false;
                }

                // ExecId and IsNeedingDelete are always selected, so they are in every batch's
                // column list even when the caller requested neither.
                List<SqlColumn> _SelectColumn = new List<SqlColumn>();
                //要把ExecId列查出来
                _SelectColumn.Add(new SqlColumn() { ColumnName = "ExecId", TableName = JW_SeniorIndustryAdvancedStyle.TableName });

                //初始标记列
                _SelectColumn.Add(new SqlColumn() { ColumnName = "IsNeedingDelete", TableName = JW_SeniorIndustryAdvancedStyle.TableName });


                foreach (string _Column in aExportColumn) {
                    if (_Column == "DelFlag" || _Column == "LastModifyTime") {
                        continue;
                    }
                    _SelectColumn.Add(new SqlColumn() { ColumnName = _Column, TableName = JW_SeniorIndustryAdvancedStyle.TableName });
                }
                // A null or empty selection returns true at this point. An export with no selected
                // keys therefore counts as success.
                if (this._SelectedUuid == null || this._SelectedUuid.Count == 0) {
                    return true;
                }
                foreach (List<long> keys in TaskSplitHelper<long>.SplitCollectionsByPer(this._SelectedUuid, EditorConfig.TaskCount)) {
                    List<SqlWhere> _SqlWheres = new List<SqlWhere>();
                    // Each batch filters only on its own keys, so a record is written once for
                    // each time its ExecId appears in _SelectedUuid across batches.
                    var _SqlWhere = DalFactory.EditorDB.SeniorIndustryAdvancedStyle.GetWhereContain(ESqlConnectionSign.And, "ExecId", keys);
                    _SqlWheres.Add(_SqlWhere);

                    DbCommand _DbCommand = null;
                    // The date range from ReportFilter is used only on the IsShowReport path. The
                    // union path ignores StartDate and EndDate.
                    if (_ExportSelectModel.ReportFilter.IsShowReport) {
                        _DbCommand = DalFactory.EditorDB.SeniorIndustryAdvancedStyle.GetSelectFullCommand(this._DbConnection, _ExportSelectModel.ReportFilter.StartDate, _ExportSelectModel.ReportFilter.EndDate, _SqlWheres, null, null, _SelectColumn.ToArray());
                    }
                    else {
                        _DbCommand = DalFactory.EditorDB.SeniorIndustryAdvancedStyle.GetSelectUnionCommand(this._DbConnection, _SqlWheres, null, null, _SelectColumn.ToArray());
                    }
                    BSeniorIndustryAdvancedStyle.GetDataReader(_DbCommand, (dataReader) => {
                        var reader = (DbDataReader)dataReader;
                        WriteCsv.WriteData(reader);
                    });
                }

                // Because cancellation is checked before the loop and after it, a cancel raised
                // while batches run lets the remaining batches finish before false is returned.
                if (_TaskCommand.IsCancel) {
                    return false;
                }

                return true;
            }
            catch (Exception ex) {
                LogContext.GetLogger().Print.Error("使用行业隐藏式页面数据库中取数据时发生异常.", ex);
                return false;
            }
        }

        /// <summary>
        /// Same steps as the other exports, bound to JW_SeniorGoodsWindow's table name, the
        /// SeniorGoodsWindow data object, BSeniorGoodsWindow's reader and this method's own log
        /// message.
        /// </summary>
        private bool ExportFromSeniorGoodsWindow(List<string> aExportColumn, List<string> aReportColumn, int aTaskTotalCount, int aTaskCurrentCount) {
            try {
                if (_TaskCommand.IsCancel) {
                    return false;
                }

                List<SqlColumn> _SelectColumn = new List<SqlColumn>();
                //要把ExecId列查出来
                _SelectColumn.Add(new SqlColumn() { ColumnName = "ExecId", TableName = JW_SeniorGoodsWindow.TableName });

                //初始标记列
                _SelectColumn.Add(new SqlColumn() { ColumnName = "IsNeedingDelete", TableName = JW_SeniorGoodsWindow.TableName });


                // Only DelFlag and LastModifyTime are excluded. Every other requested name,
                // including a repeat of ExecId or IsNeedingDelete, is appended after the two fixed
                // columns.
                foreach (string _Column in aExportColumn) {
                    if (_Column == "DelFlag" || _Column == "LastModifyTime") {
                        continue;
                    }
                    _SelectColumn.Add(new SqlColumn() { ColumnName = _Column, TableName = JW_SeniorGoodsWindow.TableName });
                }
                if (this._SelectedUuid == null || this._SelectedUuid.Count == 0) {
                    return true;
                }
                // _SelectedUuid is read once per call here. Every batch uses the same
                // _SelectColumn array contents, built before the loop.
                foreach (List<long> keys in TaskSplitHelper<long>.SplitCollectionsByPer(this._SelectedUuid, EditorConfig.TaskCount)) {
                    List<SqlWhere> _SqlWheres = new List<SqlWhere>();
                    var _SqlWhere = DalFactory.EditorDB.SeniorGoodsWindow.GetWhereContain(ESqlConnectionSign.And, "ExecId", keys);
                    _SqlWheres.Add(_SqlWhere);

                    DbCommand _DbCommand = null;
                    if (_ExportSelectModel.ReportFilter.IsShowReport) {
                        _DbCommand = DalFactory.EditorDB.SeniorGoodsWindow.GetSelectFullCommand(this._DbConnection, _ExportSelectModel.ReportFilter.StartDate, _ExportSelectModel.ReportFilter.EndDate, _SqlWheres, null, null, _SelectColumn.ToArray());
                    }
                    else {
                        _DbCommand = DalFactory.EditorDB.SeniorGoodsWindow.GetSelectUnionCommand(this._DbConnection, _SqlWheres, null, null, _SelectColumn.ToArray());
                    }
                    // Rows go straight from the reader to WriteCsv without being buffered here, so
                    // the writer receives them in the order the command returns them.
                    BSeniorGoodsWindow.GetDataReader(_DbCommand, (dataReader) => {
                        var reader = (DbDataReader)dataReader;
                        WriteCsv.WriteData(reader);
                    });
                }

                if (_TaskCommand.IsCancel) {
                    return false;
                }

                return true;
            }
            catch (Exception ex) {
                // Logged and swallowed, so an exception never leaves this method and the caller
                // only sees false.
                LogContext.GetLogger().Print.Error("使用商品橱窗数据库中取数据时发生异常.", ex);
                return false;
            }
        }

        /// <summary>
        /// Same steps again, bound to JW_SeniorArticleDetail's table name, the SeniorArticleDetail
        /// data object and BSeniorArticleDetail's reader.
        /// </summary>
        private bool ExportFromSeniorArticleDetail(List<string> aExportColumn, List<string> aReportColumn, int aTaskTotalCount, int aTaskCurrentCount) {
            try {
                if (_TaskCommand.IsCancel) {
                    return false;
                }

                List<SqlColumn> _SelectColumn = new List<SqlColumn>();
                //要把ExecId列查出来
                _SelectColumn.Add(new SqlColumn() { ColumnName = "ExecId", TableName = JW_SeniorArticleDetail.TableName });

                //初始标记列
                _SelectColumn.Add(new SqlColumn() { ColumnName = "IsNeedingDelete", TableName = JW_SeniorArticleDetail.TableName });

                // For example, an empty aExportColumn still selects ExecId and IsNeedingDelete, so
                // the written rows carry just those two columns.
                foreach (string _Column in aExportColumn) {
                    if (_Column == "DelFlag" || _Column == "LastModifyTime") {
                        continue;
                    }
                    _SelectColumn.Add(new SqlColumn() { ColumnName = _Column, TableName = JW_SeniorArticleDetail.TableName });
                }
                if (this._SelectedUuid == null || this._SelectedUuid.Count == 0) {
                    return true;
                }
                foreach (List<long> keys in TaskSplitHelper<long>.SplitCollectionsByPer(this._SelectedUuid, EditorConfig.TaskCount)) {
                    List<SqlWhere> _SqlWheres = new List<SqlWhere>();
                    var _SqlWhere = DalFactory.EditorDB.SeniorArticleDetail.GetWhereContain(ESqlConnectionSign.And, "ExecId", keys);
                    _SqlWheres.Add(_SqlWhere);

                    DbCommand _DbCommand = null;
                    // The same ReportFilter decides the command type for every batch, so one call
                    // never mixes full and union commands.
                    if (_ExportSelectModel.ReportFilter.IsShowReport) {
                        _DbCommand = DalFactory.EditorDB.SeniorArticleDetail.GetSelectFullCommand(this._DbConnection, _ExportSelectModel.ReportFilter.StartDate, _ExportSelectModel.ReportFilter.EndDate, _SqlWheres, null, null, _SelectColumn.ToArray());
                    }
                    else {
                        _DbCommand = DalFactory.EditorDB.SeniorArticleDetail.GetSelectUnionCommand(this._DbConnection, _SqlWheres, null, null, _SelectColumn.ToArray());
                    }
                    BSeniorArticleDetail.GetDataReader(_DbCommand, (dataReader) => {
                        var reader = (DbDataReader)dataReader;
                        WriteCsv.WriteData(reader);
                    });
                }

                // The return value reports the cancel state after writing. Written rows are not
                // removed from WriteCsv on this path.
                if (_TaskCommand.IsCancel) {
                    return false;
                }

                return true;
            }
            catch (Exception ex) {
                LogContext.GetLogger().Print.Error("使用文章详情页面数据库中取数据时发生异常.", ex);
                return false;
            }
        }

        /// <summary>
        /// Named ExportFromDetailAndroid but bound to JW_SeniorAndroidDetail's table name, the
        /// SeniorAndroidDetail data object and BSeniorAndroidDetail's reader, with the same steps
        /// as the other exports.
        /// </summary>
        private bool ExportFromDetailAndroid(List<string> aExportColumn, List<string> aReportColumn, int aTaskTotalCount, int aTaskCurrentCount) {
            try {
                if (_TaskCommand.IsCancel) {
                    return false;
                }

                List<SqlColumn> _SelectColumn = new List<SqlColumn>();
                //要把ExecId列查出来
                _SelectColumn.Add(new SqlColumn() { ColumnName = "ExecId", TableName = JW_SeniorAndroidDetail.TableName });

                //初始标记列
                _SelectColumn.Add(new SqlColumn() { ColumnName = "IsNeedingDelete", TableName = JW_SeniorAndroidDetail.TableName });

                foreach (string _Column in aExportColumn) {
                    if (_Column == "DelFlag" || _Column == "LastModifyTime") {
                        continue;
                    }
                    _SelectColumn.Add(new SqlColumn() { ColumnName = _Column, TableName = JW_SeniorAndroidDetail.TableName });
                }
                if (this._SelectedUuid == null || this._SelectedUuid.Count == 0) {
                    return true;
                }
                // Batch size comes from EditorConfig.TaskCount through TaskSplitHelper. The order
                // of the key lists it returns fixes the order of rows in the CSV.
                foreach (List<long> keys in TaskSplitHelper<long>.SplitCollectionsByPer(this._SelectedUuid, EditorConfig.TaskCount)) {
                    List<SqlWhere> _SqlWheres = new List<SqlWhere>();
                    var _SqlWhere = DalFactory.EditorDB.SeniorAndroidDetail.GetWhereContain(ESqlConnectionSign.And, "ExecId", keys);
                    _SqlWheres.Add(_SqlWhere);

                    DbCommand _DbCommand = null;
                    if (_ExportSelectModel.ReportFilter.IsShowReport) {
                        // Dates are passed as held in ReportFilter, with no conversion or range
                        // check here.
                        _DbCommand = DalFactory.EditorDB.SeniorAndroidDetail.GetSelectFullCommand(this._DbConnection, _ExportSelectModel.ReportFilter.StartDate, _ExportSelectModel.ReportFilter.EndDate, _SqlWheres, null, null, _SelectColumn.ToArray());
                    }
                    else {
                        _DbCommand = DalFactory.EditorDB.SeniorAndroidDetail.GetSelectUnionCommand(this._DbConnection, _SqlWheres, null, null, _SelectColumn.ToArray());
                    }
                    BSeniorAndroidDetail.GetDataReader(_DbCommand, (dataReader) => {
                        var reader = (DbDataReader)dataReader;
                        WriteCsv.WriteData(reader);
                    });
                }

                if (_TaskCommand.IsCancel) {
                    return false;
                }

                return true;
            }
            catch (Exception ex) {
                // The message names this source, which tells its failures apart in the log from
                // the other six exports.
                LogContext.GetLogger().Print.Error("使用安卓详情页面数据库中取数据时发生异常.", ex);
                return false;
            }
        }

        /// <summary>
        /// Same steps as the other exports, bound to JW_SeniorIosDetail's table name, the
        /// SeniorIosDetail data object and BSeniorIosDetail's reader.
        /// </summary>
        private bool ExportFromSeniorIosDetail(List<string> aExportColumn, List<string> aReportColumn, int aTaskTotalCount, int aTaskCurrentCount) {
            try {
                if (_TaskCommand.IsCancel) {
                    return false;
                }

                List<SqlColumn> _SelectColumn = new List<SqlColumn>();
                //要把ExecId列查出来
                _SelectColumn.Add(new SqlColumn() { ColumnName = "ExecId", TableName = JW_SeniorIosDetail.TableName });

                //初始标记列
                _SelectColumn.Add(new SqlColumn() { ColumnName = "IsNeedingDelete", TableName = JW_SeniorIosDetail.TableName });

                foreach (string _Column in aExportColumn) {
                    if (_Column == "DelFlag" || _Column == "LastModifyTime") {
                        continue;
                    }
                    _SelectColumn.Add(new SqlColumn() { ColumnName = _Column, TableName = JW_SeniorIosDetail.TableName });
                }
                if (this._SelectedUuid == null || this._SelectedUuid.Count == 0) {
                    return true;
                }
                // With, say, ten selected keys, each batch the splitter returns becomes one
                // command here, and all their rows go to the same WriteCsv in turn.
                foreach (List<long> keys in TaskSplitHelper<long>.SplitCollectionsByPer(this._SelectedUuid, EditorConfig.TaskCount)) {
                    List<SqlWhere> _SqlWheres = new List<SqlWhere>();
                    var _SqlWhere = DalFactory.EditorDB.SeniorIosDetail.GetWhereContain(ESqlConnectionSign.And, "ExecId", keys);
                    _SqlWheres.Add(_SqlWhere);

                    DbCommand _DbCommand = null;
                    if (_ExportSelectModel.ReportFilter.IsShowReport) {
                        _DbCommand = DalFactory.EditorDB.SeniorIosDetail.GetSelectFullCommand(this._DbConnection, _ExportSelectModel.ReportFilter.StartDate, _ExportSelectModel.ReportFilter.EndDate, _SqlWheres, null, null, _SelectColumn.ToArray());
                    }
                    else {
                        _DbCommand = DalFactory.EditorDB.SeniorIosDetail.GetSelectUnionCommand(this._DbConnection, _SqlWheres, null, null, _SelectColumn.ToArray());
                    }
                    // GetDataReader is the class-level reader helper for this table. It runs the
                    // command built above, and the lambda only forwards the reader.
                    BSeniorIosDetail.GetDataReader(_DbCommand, (dataReader) => {
                        var reader = (DbDataReader)dataReader;
                        WriteCsv.WriteData(reader);
                    });
                }

                if (_TaskCommand.IsCancel) {
                    return false;
                }

                return true;
            }
            catch (Exception ex) {
                LogContext.GetLogger().Print.Error("使用苹果详情页面数据库中取数据时发生异常.", ex);
                return false;
            }
        }

        /// <summary>
        /// Named for panoramas and bound to JW_SeniorPanorama's table name, the SeniorPanorama data
        /// object and BSeniorPanorama's reader, with the same column, batch, command and cancel
        /// steps as the other six.
        /// </summary>
        private bool ExportFromPanoramasDetail(List<string> aExportColumn, List<string> aReportColumn, int aTaskTotalCount, int aTaskCurrentCount) {
            try {
                if (_TaskCommand.IsCancel) {
                    return false;
                }

                List<SqlColumn> _SelectColumn = new List<SqlColumn>();
                //要把ExecId列查出来
                _SelectColumn.Add(new SqlColumn() { ColumnName = "ExecId", TableName = JW_SeniorPanorama.TableName });

                //初始标记列
                _SelectColumn.Add(new SqlColumn() { ColumnName = "IsNeedingDelete", TableName = JW_SeniorPanorama.TableName });

                // DelFlag and LastModifyTime are skipped by exact match, as in every other export
                // here.
                foreach (string _Column in aExportColumn) {
                    if (_Column == "DelFlag" || _Column == "LastModifyTime") {
                        continue;
                    }
                    _SelectColumn.Add(new SqlColumn() { ColumnName = _Column, TableName = JW_SeniorPanorama.TableName });
                }
                if (this._SelectedUuid == null || this._SelectedUuid.Count == 0) {
                    return true;
                }
                foreach (List<long> keys in TaskSplitHelper<long>.SplitCollectionsByPer(this._SelectedUuid, EditorConfig.TaskCount)) {
                    List<SqlWhere> _SqlWheres = new List<SqlWhere>();
                    var _SqlWhere = DalFactory.EditorDB.SeniorPanorama.GetWhereContain(ESqlConnectionSign.And, "ExecId", keys);
                    _SqlWheres.Add(_SqlWhere);

                    DbCommand _DbCommand = null;
                    if (_ExportSelectModel.ReportFilter.IsShowReport) {
                        // Identical arguments to the other full-command calls. Only the data
                        // object differs, so changing the filter shape means changing all seven
                        // methods.
                        _DbCommand = DalFactory.EditorDB.SeniorPanorama.GetSelectFullCommand(this._DbConnection, _ExportSelectModel.ReportFilter.StartDate, _ExportSelectModel.ReportFilter.EndDate, _SqlWheres, null, null, _SelectColumn.ToArray());
                    }
                    else {
                        _DbCommand = DalFactory.EditorDB.SeniorPanorama.GetSelectUnionCommand(this._DbConnection, _SqlWheres, null, null, _SelectColumn.ToArray());
                    }
                    BSeniorPanorama.GetDataReader(_DbCommand, (dataReader) => {
                        var reader = (DbDataReader)dataReader;
                        WriteCsv.WriteData(reader);
                    });
                }

                // A cancel seen after the loop returns false, the same result as an exception
                // caught below.
                if (_TaskCommand.IsCancel) {
                    return false;
                }

                return true;
            }
            catch (Exception ex) {
                // Returning false here ends this source's export, but rows already written by
                // earlier batches stay in WriteCsv.
                LogContext.GetLogger().Print.Error("从专业版详情页面缓存库中取数据时发生异常.", ex);
                return false;
            }
        }
    }
}
