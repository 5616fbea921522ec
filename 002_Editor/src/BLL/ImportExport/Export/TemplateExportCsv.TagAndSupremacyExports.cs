/*
 * Seven private methods of TemplateExportCsv each start from the tag IDs in _SelectedUuid and make
 * three nested lookups. The first reads a senior link table, the second reads its base table, and
 * the third reads TagPublic, where each base row is put in a phone list or an other list by its
 * public tag type. All seven share the instance's state: _TaskCommand for cancellation,
 * _DbConnection for every command, _ExportSelectModel.ReportFilter to choose between a
 * date-bounded select and a union select, and _SelectedUuid as input. Queries nest through
 * GetDataReader callbacks, so each senior row leads to a base-table query, and each base row with
 * a public id leads to a TagPublic query. Each method checks for cancellation before any work,
 * inside the outer row callback and after all batches, and returns false on cancellation or on any
 * exception.
 */
using App.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using Editor.Domain.Common;
using Pro.Common;
using Editor.Domain.Common.Export;
using Editor.Domain;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using System.Data.Common;
using Editor.Domain.SQL.Model;
using Editor.Domain.Config;
#pragma warning disable SqlResolve

namespace Editor.BLL.ImportExport.Export
{
    public partial class TemplateExportCsv
    {
        /// <summary>
        /// Exports the senior tag text rows linked to the tag IDs held in _SelectedUuid. The selected
        /// columns are read in batches, and each linked tag text is sorted as phone type or not.
        /// Returns false when the task is cancelled or anything throws, and true otherwise,
        /// including when there are no IDs at all.
        /// </summary>
        private bool ExportSeniorTagText(List<string> aExportColumn, List<string> aReportColumn, int aTaskTotalCount, int aTaskCurrentCount)
        {
            // Every step, including the nested reader callbacks, runs inside this try. An
            // exception thrown at any query level is caught once below, and the whole call reports
            // false.
            try
            {
                // This check runs before any query is built, so a task cancelled earlier returns
                // false without touching the database.
                if (_TaskCommand.IsCancel)
                {
                    return false;
                }
                // The select list for the senior text table always starts with the link and
                // language columns, so they are present whatever the caller asks for.
                List<SqlColumn> _SelectColumn = new List<SqlColumn>();

                _SelectColumn.Add(new SqlColumn { ColumnName = JW_SeniorTagText.FIELD_LINKSTORTAGID, TableName = JW_SeniorTagText.TableName });
                _SelectColumn.Add(new SqlColumn { ColumnName = JW_SeniorTagText.FIELD_LANGCODE, TableName = JW_SeniorTagText.TableName });
                // Requested columns are appended in the caller's order, and each is bound to the
                // senior text table. The create-user and modify-user columns are dropped here, so
                // asking for them does not change the query.
                foreach (var item in aExportColumn)
                {
                    if (item == JW_SeniorTagText.FIELD_CREATEUSER || item == JW_SeniorTagText.FIELD_MODIFYUSER)
                    {
                        continue;
                    }
                    _SelectColumn.Add(new SqlColumn { ColumnName = item, TableName = JW_SeniorTagText.TableName });
                }
                // This test comes after the column list is built. A null or empty selection
                // returns true with no query run, and the column list is simply discarded.
                if (_SelectedUuid == null || _SelectedUuid.Count == 0)
                {
                    return true;
                }
                // The selected IDs go through TaskSplitHelper with EditorConfig.TaskCount, and
                // each group it yields gets its own condition and command. If each group holds
                // TaskCount IDs, then 2,500 IDs with a count of 1,000 give three outer queries.
                foreach (var items in TaskSplitHelper<long>.SplitCollectionsByPer(_SelectedUuid, EditorConfig.TaskCount))
                {
                    List<SqlWhere> _Wheres = new List<SqlWhere>();
                    // This condition matches senior rows whose link column holds one of this
                    // group's IDs, joined with the And sign. It is kept in _Wheres because the
                    // base-table query below reuses it.
                    var _whTable = DalFactory.EditorDB.SeniorTagText.GetWhereContain(ESqlConnectionSign.And, JW_SeniorTagText.FIELD_LINKSTORTAGID, items);
                    _Wheres.Add(_whTable);

                    DbCommand aCommand = null;
                    // When the report filter is shown, the command is given the filter's start and
                    // end dates. Otherwise the union command is built from the same conditions and
                    // columns with no dates. Both calls pass null for the two middle arguments.
                    if (_ExportSelectModel.ReportFilter.IsShowReport)
                    {
                        aCommand = DalFactory.EditorDB.SeniorTagText.GetSelectFullCommand(_DbConnection, _ExportSelectModel.ReportFilter.StartDate, _ExportSelectModel.ReportFilter.EndDate, _Wheres, null, null, _SelectColumn.ToArray());
                    }
                    else
                    {
                        aCommand = DalFactory.EditorDB.SeniorTagText.GetSelectUnionCommand(_DbConnection, _Wheres, null, null, _SelectColumn.ToArray());
                    }


                    // The callback runs for each row of the senior result. A return inside it
                    // leaves only the current row, not the method.
                    BSeniorTagText.GetDataReader(aCommand, _reader =>
                    {
                        // Returning here ends only this row's callback. After a cancel, every
                        // remaining row still arrives and returns at once, and the check after the
                        // loop turns the cancel into false.
                        if (_TaskCommand.IsCancel)
                        {
                            return;
                        }
                        // _TableId starts at 0, so a row whose text-table id is not read is
                        // handled the same as a row whose id is 0.
                        long _TableId = 0;

                        BaseDbHelper.SqlDataReader_Try_Catch(_reader, JW_SeniorTagText.FIELD_TAGTEXTTABLEID, ref _TableId);

                        // An id of 0 means there is no linked tag text row, so nothing more is
                        // queried for this senior row.
                        if (_TableId == 0)
                        {
                            return;
                        }

                        // The list holds exactly this one id. The Count check below therefore
                        // always passes, and the split loop sees a single id.
                        List<long> aDataIdList = new List<long>();
                        aDataIdList.Add(_TableId);

                        // Both lists are created fresh for each senior row and exist only inside
                        // this callback, so values gathered for one row never carry over to the
                        // next.
                        List<long> _PhoneIds = new List<long>();
                        List<long> _HtmlIds = new List<long>();

                        if (aDataIdList.Count > 0)
                        {
                            // The single id yields one group, so this loop runs one base-table
                            // query for the current senior row.
                            foreach (var item in TaskSplitHelper<long>.SplitCollectionsByPer(aDataIdList, EditorConfig.TaskCount))
                            {
                                List<SqlWhere> _WheresBase = new List<SqlWhere>();

                                // This condition matches the tag text row by its primary id, using
                                // the same And sign as the senior condition.
                                var _whBaseTable = DalFactory.EditorDB.TagText.GetWhereContain(ESqlConnectionSign.And, JW_TagText.FIELD_ID, item);

                                // _Wheres was created in the outer loop and is not null here.
                                // Copying its entries means the base query carries the senior link
                                // condition as well as the tag text id condition.
                                if (_Wheres != null)
                                {
                                    _WheresBase.AddRange(_Wheres);
                                }
                                // The id condition is added after the copied senior conditions, so
                                // the list order is senior link first, then tag text id.
                                _WheresBase.Add(_whBaseTable);

                                // Only two base columns are needed. The public tag id drives the
                                // next lookup, and the row id is the value put into a list.
                                List<SqlColumn> _SelectColumnBase = new List<SqlColumn>();

                                _SelectColumnBase.Add(new SqlColumn { ColumnName = JW_TagText.FIELD_ID, TableName = JW_TagText.TableName });
                                _SelectColumnBase.Add(new SqlColumn { ColumnName = JW_TagText.FIELD_TAGPUBLICID, TableName = JW_TagText.TableName });
                                // The base query always uses the union command, whatever the
                                // report filter says. The start and end dates apply only to the
                                // senior query.
                                DbCommand aCommand1 = DalFactory.EditorDB.TagText.GetSelectUnionCommand(_DbConnection, _WheresBase, null, null, _SelectColumnBase.ToArray());

                                // This callback runs for each tag text row returned for the
                                // current id. Its reader, _reader1, is still used by the innermost
                                // callback, which reads the row id from it.
                                BTagText.GetDataReader(aCommand1, _reader1 =>
                                {
                                    // _PublicId starts at 0, so a tag text row whose public id is
                                    // not read is skipped.
                                    long _PublicId = 0;

                                    BaseDbHelper.SqlDataReader_Try_Catch(_reader1, JW_TagText.FIELD_TAGPUBLICID, ref _PublicId);

                                    // With no public tag there is no type to sort by, so this tag
                                    // text row adds nothing to either list.
                                    if (_PublicId == 0)
                                    {
                                        return;
                                    }

                                    // This is again a single-id list, so the split below yields
                                    // one group and one TagPublic query for each tag text row.
                                    List<long> aDataPublicIds = new List<long>();
                                    aDataPublicIds.Add(_PublicId);
                                    if (aDataPublicIds.Count > 0)
                                    {
                                        foreach (var items4 in TaskSplitHelper<long>.SplitCollectionsByPer(aDataPublicIds, EditorConfig.TaskCount))
                                        {
                                            // This where list is built from scratch. Unlike the
                                            // base query, no senior condition is carried into the
                                            // TagPublic lookup.
                                            List<SqlWhere> _WheresPublic = new List<SqlWhere>();

                                            // This condition looks up the public tag by its
                                            // primary id.
                                            var _whTableP = DalFactory.EditorDB.TagPublic.GetWhereContain(ESqlConnectionSign.And, JW_TagPublic.FIELD_ID, items4);


                                            _WheresPublic.Add(_whTableP);

                                            List<SqlColumn> _SelectColumnPublic = new List<SqlColumn>();

                                            // Both the id and the type are selected, but only the
                                            // type is read in the callback below.
                                            _SelectColumnPublic.Add(new SqlColumn { ColumnName = JW_TagPublic.FIELD_ID, TableName = JW_TagPublic.TableName });
                                            _SelectColumnPublic.Add(new SqlColumn { ColumnName = JW_TagPublic.FIELD_TYPE, TableName = JW_TagPublic.TableName });

                                            DbCommand aCommand2 = DalFactory.EditorDB.TagPublic.GetSelectUnionCommand(_DbConnection, _WheresPublic, null, null, _SelectColumnPublic.ToArray());

                                            // For each matching public tag row, the type comes
                                            // from _reader2, while the id added to a list comes
                                            // from the enclosing tag text reader, _reader1.
                                            BTagPublic.GetDataReader(aCommand2, _reader2 =>
                                            {
                                                // type starts at 0 and keeps that value if the read
                                                // does not set it. A type of 0 then falls into the
                                                // non-phone branch.
                                                int type = 0;
                                                BaseDbHelper.SqlDataReader_Try_Catch(_reader2, JW_TagPublic.FIELD_TYPE, ref type);

                                                // Only ETagType.Phone goes to _PhoneIds, and every
                                                // other type value, including 0, goes to _HtmlIds.
                                                // For example, a tag text row with id 42 whose
                                                // public tag has the phone type adds 42 to
                                                // _PhoneIds.
                                                if (type == (int)ETagType.Phone)
                                                {
                                                    // This overload takes a Type and returns an object,
                                                    // which is unboxed to long here. The unboxing throws
                                                    // InvalidCastException if that object is not a boxed
                                                    // long.
                                                    _PhoneIds.Add((long)BaseDbHelper.SqlDataReader_Try_Catch(_reader1, JW_TagText.FIELD_ID, typeof(long)));
                                                }
                                                else
                                                {
                                                    // Every non-phone public tag sends the tag text id
                                                    // here, so each classified row lands in exactly one
                                                    // of the two lists.
                                                    _HtmlIds.Add((long)BaseDbHelper.SqlDataReader_Try_Catch(_reader1, JW_TagText.FIELD_ID, typeof(long)));
                                                }


                                            });
                                        }
                                    }



                                });
                            }
                        }
                    });
                }
                // Cancellation inside the callbacks only skips rows, so this second check after
                // all batches is where a cancel during reading becomes false.
                if (_TaskCommand.IsCancel)
                {
                    return false;
                }
                // true is returned whenever the task was not cancelled, whether or not any rows
                // were found or sorted.
                return true;

            }
            catch (Exception ex)
            {
                // The logger records a fixed message with the exception. The abstract export uses
                // the same message text, so only the exception details tell the two apart.
                LogContext.GetLogger().Print.Error("SQLite匹配电话导出错误", ex);
                // A failure at any nesting depth gives the same false as a cancel, so a caller
                // cannot tell the two apart from the return value.
                return false;
            }
        }
        /// <summary>
        /// Exports the senior tag abstract rows linked to the tag IDs in _SelectedUuid. It follows the
        /// same batch, filter and phone-or-other steps as the text export, against the abstract
        /// tables. It returns false on cancel or exception.
        /// </summary>
        private bool ExportSeniorTagAbstract(List<string> aExportColumn, List<string> aReportColumn, int aTaskTotalCount, int aTaskCurrentCount)
        {
            // The try wraps the column setup, all three query levels and their callbacks, so any
            // throw ends the export with false.
            try
            {
                // This early exit runs before any command is built, so a task already cancelled
                // costs no queries.
                if (_TaskCommand.IsCancel)
                {
                    return false;
                }
                // As in the text export, the link and language columns lead the select list and
                // are bound to the senior abstract table.
                List<SqlColumn> _SelectColumn = new List<SqlColumn>();

                _SelectColumn.Add(new SqlColumn { ColumnName = JW_SeniorTagAbstract.FIELD_LINKSTORTAGID, TableName = JW_SeniorTagAbstract.TableName });
                _SelectColumn.Add(new SqlColumn { ColumnName = JW_SeniorTagAbstract.FIELD_LANGCODE, TableName = JW_SeniorTagAbstract.TableName });
                // Caller columns follow in their given order, except the create-user and
                // modify-user columns, which are always skipped.
                foreach (var item in aExportColumn)
                {
                    if (item == JW_SeniorTagAbstract.FIELD_CREATEUSER || item == JW_SeniorTagAbstract.FIELD_MODIFYUSER)
                    {
                        continue;
                    }
                    _SelectColumn.Add(new SqlColumn { ColumnName = item, TableName = JW_SeniorTagAbstract.TableName });
                }
                // A null or empty _SelectedUuid returns true before any query, so an empty
                // selection counts as a successful export.
                if (_SelectedUuid == null || _SelectedUuid.Count == 0)
                {
                    return true;
                }
                // Each group from the split helper gets its own senior abstract query, so the
                // number of outer queries depends on the ID count and EditorConfig.TaskCount.
                foreach (var items in TaskSplitHelper<long>.SplitCollectionsByPer(_SelectedUuid, EditorConfig.TaskCount))
                {
                    List<SqlWhere> _Wheres = new List<SqlWhere>();
                    // This condition matches senior abstract rows whose link column holds one of
                    // this group's IDs. _Wheres is kept for reuse in the base query.
                    var _whTable = DalFactory.EditorDB.SeniorTagAbstract.GetWhereContain(ESqlConnectionSign.And, JW_SeniorTagAbstract.FIELD_LINKSTORTAGID, items);
                    _Wheres.Add(_whTable);

                    DbCommand aCommand = null;
                    // The report filter picks the date-bounded full command, using StartDate and
                    // EndDate, or the union command without dates.
                    if (_ExportSelectModel.ReportFilter.IsShowReport)
                    {
                        aCommand = DalFactory.EditorDB.SeniorTagAbstract.GetSelectFullCommand(_DbConnection, _ExportSelectModel.ReportFilter.StartDate, _ExportSelectModel.ReportFilter.EndDate, _Wheres, null, null, _SelectColumn.ToArray());
                    }
                    else
                    {
                        aCommand = DalFactory.EditorDB.SeniorTagAbstract.GetSelectUnionCommand(_DbConnection, _Wheres, null, null, _SelectColumn.ToArray());
                    }


                    // The outer callback's reader is named _rreader, and the base reader further
                    // in is named _reader. The innermost callback therefore reads the id from the
                    // tag abstract row, not from the senior row.
                    BSeniorTagAbstract.GetDataReader(aCommand, _rreader =>
                    {
                        // A cancel ends only the current row's callback. Remaining rows each
                        // return here, and the final check reports false.
                        if (_TaskCommand.IsCancel)
                        {
                            return;
                        }
                        // _TableId starts at 0, so an abstract-table id that is not read leads to
                        // the skip below.
                        long _TableId = 0;

                        // The base-table id comes from the tag abstract table id column of the
                        // senior row.
                        BaseDbHelper.SqlDataReader_Try_Catch(_rreader, JW_SeniorTagAbstract.FIELD_TAGABSTRACTTABLEID, ref _TableId);

                        // A senior row with no linked tag abstract id stops here without any
                        // further query.
                        if (_TableId == 0)
                        {
                            return;
                        }

                        // The one-element list makes the Count test always pass and gives one
                        // split group, so there is one base query per senior row.
                        List<long> aDataIdList = new List<long>();
                        aDataIdList.Add(_TableId);

                        // The phone and other lists are local to this row's callback and start
                        // empty for each senior row.
                        List<long> _PhoneIds = new List<long>();
                        List<long> _HtmlIds = new List<long>();

                        if (aDataIdList.Count > 0)
                        {
                            foreach (var item in TaskSplitHelper<long>.SplitCollectionsByPer(aDataIdList, EditorConfig.TaskCount))
                            {
                                // The base where list combines the senior link condition from
                                // _Wheres with the tag abstract id condition, in that order.
                                List<SqlWhere> _WheresBase = new List<SqlWhere>();

                                // This condition matches the TagAbstract row by its primary id.
                                var _whBaseTable = DalFactory.EditorDB.TagAbstract.GetWhereContain(ESqlConnectionSign.And, JW_TagAbstract.FIELD_ID, item);

                                // _Wheres is always set by this point, so the senior condition is
                                // always copied into the base query.
                                if (_Wheres != null)
                                {
                                    _WheresBase.AddRange(_Wheres);
                                }
                                _WheresBase.Add(_whBaseTable);

                                // Only the tag abstract id and its public tag id are selected. The
                                // public id is needed for the type lookup, and the id is the value
                                // put into a list.
                                List<SqlColumn> _SelectColumnBase = new List<SqlColumn>();

                                _SelectColumnBase.Add(new SqlColumn { ColumnName = JW_TagAbstract.FIELD_ID, TableName = JW_TagAbstract.TableName });
                                _SelectColumnBase.Add(new SqlColumn { ColumnName = JW_TagAbstract.FIELD_TAGPUBLICID, TableName = JW_TagAbstract.TableName });
                                // The base query uses the union command even when the report
                                // filter is on, so no dates apply at this level.
                                DbCommand aCommand1 = DalFactory.EditorDB.TagAbstract.GetSelectUnionCommand(_DbConnection, _WheresBase, null, null, _SelectColumnBase.ToArray());

                                // This callback runs for each TagAbstract row returned. Its reader
                                // stays in use for the innermost id read.
                                BTagAbstract.GetDataReader(aCommand1, _reader =>
                                {
                                    // _PublicId starts at 0, and a row whose public id is still 0
                                    // after the read is skipped.
                                    long _PublicId = 0;

                                    BaseDbHelper.SqlDataReader_Try_Catch(_reader, JW_TagAbstract.FIELD_TAGPUBLICID, ref _PublicId);

                                    // Without a public tag id no type lookup is made, and this
                                    // abstract row goes into neither list.
                                    if (_PublicId == 0)
                                    {
                                        return;
                                    }

                                    // The single public id gives exactly one TagPublic query for
                                    // this abstract row.
                                    List<long> aDataPublicIds = new List<long>();
                                    aDataPublicIds.Add(_PublicId);
                                    if (aDataPublicIds.Count > 0)
                                    {
                                        foreach (var items4 in TaskSplitHelper<long>.SplitCollectionsByPer(aDataPublicIds, EditorConfig.TaskCount))
                                        {
                                            // The TagPublic where list holds only the public id
                                            // condition and none of the senior conditions.
                                            List<SqlWhere> _WheresPublic = new List<SqlWhere>();

                                            var _whTableP = DalFactory.EditorDB.TagPublic.GetWhereContain(ESqlConnectionSign.And, JW_TagPublic.FIELD_ID, items4);


                                            _WheresPublic.Add(_whTableP);

                                            // The public tag id and type are selected. The type
                                            // alone decides which list receives the id.
                                            List<SqlColumn> _SelectColumnPublic = new List<SqlColumn>();

                                            _SelectColumnPublic.Add(new SqlColumn { ColumnName = JW_TagPublic.FIELD_ID, TableName = JW_TagPublic.TableName });
                                            _SelectColumnPublic.Add(new SqlColumn { ColumnName = JW_TagPublic.FIELD_TYPE, TableName = JW_TagPublic.TableName });

                                            DbCommand aCommand2 = DalFactory.EditorDB.TagPublic.GetSelectUnionCommand(_DbConnection, _WheresPublic, null, null, _SelectColumnPublic.ToArray());

                                            // The type comes from _reader2, while the abstract id
                                            // comes from _reader, which is the TagAbstract reader
                                            // from the enclosing callback.
                                            BTagPublic.GetDataReader(aCommand2, _reader2 =>
                                            {
                                                int type = 0;
                                                // type stays 0 if the read does not set it, and that
                                                // leads to the non-phone branch.
                                                BaseDbHelper.SqlDataReader_Try_Catch(_reader2, JW_TagPublic.FIELD_TYPE, ref type);

                                                // A phone type sends the abstract id to _PhoneIds,
                                                // and any other value, including 0, sends it to
                                                // _HtmlIds.
                                                if (type == (int)ETagType.Phone)
                                                {
                                                    // The object returned for the id is unboxed to long,
                                                    // which throws if it is not a boxed long. The
                                                    // exception then goes to the outer catch.
                                                    _PhoneIds.Add((long)BaseDbHelper.SqlDataReader_Try_Catch(_reader, JW_TagAbstract.FIELD_ID, typeof(long)));
                                                }
                                                else
                                                {
                                                    _HtmlIds.Add((long)BaseDbHelper.SqlDataReader_Try_Catch(_reader, JW_TagAbstract.FIELD_ID, typeof(long)));
                                                }


                                            });
                                        }
                                    }



                                });
                            }
                        }
                    });
                }
                // Cancellation raised during reading is only reported here, after every batch has
                // been iterated.
                if (_TaskCommand.IsCancel)
                {
                    return false;
                }
                // true covers both a full run and a run that found no linked rows.
                return true;

            }
            catch (Exception ex)
            {
                // The message text is the same as in the text export, so the logged exception is
                // what separates the two.
                LogContext.GetLogger().Print.Error("SQLite匹配电话导出错误", ex);
                // Exceptions from any level are turned into false here, after logging.
                return false;
            }
        }
        /// <summary>
        /// Exports the senior sub-link rows linked to the tag IDs in _SelectedUuid. It uses the same
        /// batch and type-split steps against the sub chain tables, and returns false on cancel or
        /// exception.
        /// </summary>
        private bool ExportSeniorSubChain(List<string> aExportColumn, List<string> aReportColumn, int aTaskTotalCount, int aTaskCurrentCount)
        {
            // The try spans every query level of the sub-link export, so a throw anywhere ends the
            // call with false.
            try
            {
                // An already-cancelled task returns false before any select list or command is
                // built.
                if (_TaskCommand.IsCancel)
                {
                    return false;
                }
                List<SqlColumn> _SelectColumn = new List<SqlColumn>();

                // The link and language columns of the senior sub-chain table always lead the
                // select list.
                _SelectColumn.Add(new SqlColumn { ColumnName = JW_SeniorSubChain.FIELD_LINKSTORTAGID, TableName = JW_SeniorSubChain.TableName });
                _SelectColumn.Add(new SqlColumn { ColumnName = JW_SeniorSubChain.FIELD_LANGCODE, TableName = JW_SeniorSubChain.TableName });
                // Requested columns follow in the caller's order, and the create-user and
                // modify-user columns are left out.
                foreach (var item in aExportColumn)
                {
                    if (item == JW_SeniorSubChain.FIELD_CREATEUSER || item == JW_SeniorSubChain.FIELD_MODIFYUSER)
                    {
                        continue;
                    }
                    _SelectColumn.Add(new SqlColumn { ColumnName = item, TableName = JW_SeniorSubChain.TableName });
                }
                // With no selected IDs, the method returns true without querying.
                if (_SelectedUuid == null || _SelectedUuid.Count == 0)
                {
                    return true;
                }
                // Each group of selected IDs from the split helper gets one senior sub-chain
                // query.
                foreach (var items in TaskSplitHelper<long>.SplitCollectionsByPer(_SelectedUuid, EditorConfig.TaskCount))
                {
                    List<SqlWhere> _Wheres = new List<SqlWhere>();
                    // This condition matches senior sub-chain rows whose link column holds one of
                    // this group's IDs. It is reused in the base query.
                    var _whTable = DalFactory.EditorDB.SeniorSubChain.GetWhereContain(ESqlConnectionSign.And, JW_SeniorSubChain.FIELD_LINKSTORTAGID, items);
                    _Wheres.Add(_whTable);

                    DbCommand aCommand = null;
                    // The report filter chooses the full command with the filter's dates or the
                    // union command without them.
                    if (_ExportSelectModel.ReportFilter.IsShowReport)
                    {
                        aCommand = DalFactory.EditorDB.SeniorSubChain.GetSelectFullCommand(_DbConnection, _ExportSelectModel.ReportFilter.StartDate, _ExportSelectModel.ReportFilter.EndDate, _Wheres, null, null, _SelectColumn.ToArray());
                    }
                    else
                    {
                        aCommand = DalFactory.EditorDB.SeniorSubChain.GetSelectUnionCommand(_DbConnection, _Wheres, null, null, _SelectColumn.ToArray());
                    }


                    // Each senior sub-chain row is handled here. A return inside the callback
                    // skips only this row.
                    BSeniorSubChain.GetDataReader(aCommand, _reader =>
                    {
                        // After a cancel, each remaining row returns at once, and the check after
                        // the loop yields false.
                        if (_TaskCommand.IsCancel)
                        {
                            return;
                        }
                        long _TableId = 0;

                        // The sub-chain id is read from the senior row into _TableId, which starts
                        // at 0.
                        BaseDbHelper.SqlDataReader_Try_Catch(_reader, JW_SeniorSubChain.FIELD_SUBCHAINID, ref _TableId);

                        // A missing or zero sub-chain id ends this row without further queries.
                        if (_TableId == 0)
                        {
                            return;
                        }

                        // The one-element id list means exactly one SubChain query runs for this
                        // senior row.
                        List<long> aDataIdList = new List<long>();
                        aDataIdList.Add(_TableId);

                        // These lists are rebuilt for each senior row and are not visible outside
                        // this callback.
                        List<long> _PhoneIds = new List<long>();
                        List<long> _HtmlIds = new List<long>();

                        if (aDataIdList.Count > 0)
                        {
                            foreach (var item in TaskSplitHelper<long>.SplitCollectionsByPer(aDataIdList, EditorConfig.TaskCount))
                            {
                                List<SqlWhere> _WheresBase = new List<SqlWhere>();

                                // This condition matches the SubChain row by its primary id. It is
                                // added after the copied senior conditions.
                                var _whBaseTable = DalFactory.EditorDB.SubChain.GetWhereContain(ESqlConnectionSign.And, JW_SubChain.FIELD_ID, item);

                                // The senior link condition is copied in, so the SubChain query
                                // carries both conditions.
                                if (_Wheres != null)
                                {
                                    _WheresBase.AddRange(_Wheres);
                                }
                                _WheresBase.Add(_whBaseTable);

                                // The id and public tag id are selected from SubChain, which is
                                // enough for the type lookup and the list entry.
                                List<SqlColumn> _SelectColumnBase = new List<SqlColumn>();

                                _SelectColumnBase.Add(new SqlColumn { ColumnName = JW_SubChain.FIELD_ID, TableName = JW_SubChain.TableName });
                                _SelectColumnBase.Add(new SqlColumn { ColumnName = JW_SubChain.FIELD_TAGPUBLICID, TableName = JW_SubChain.TableName });
                                // The union command is used here whatever the report filter says.
                                DbCommand aCommand1 = DalFactory.EditorDB.SubChain.GetSelectUnionCommand(_DbConnection, _WheresBase, null, null, _SelectColumnBase.ToArray());

                                // For each SubChain row, its public tag is looked up. _reader1 is
                                // kept for the id read in the innermost callback.
                                BSubChain.GetDataReader(aCommand1, _reader1 =>
                                {
                                    long _PublicId = 0;

                                    // _PublicId starts at 0 and is skipped below if the read
                                    // leaves it there.
                                    BaseDbHelper.SqlDataReader_Try_Catch(_reader1, JW_SubChain.FIELD_TAGPUBLICID, ref _PublicId);

                                    // A zero public id means there is no type to sort by, so the
                                    // row is dropped.
                                    if (_PublicId == 0)
                                    {
                                        return;
                                    }

                                    // The single-element list gives one TagPublic query for each
                                    // SubChain row.
                                    List<long> aDataPublicIds = new List<long>();
                                    aDataPublicIds.Add(_PublicId);
                                    if (aDataPublicIds.Count > 0)
                                    {
                                        foreach (var items4 in TaskSplitHelper<long>.SplitCollectionsByPer(aDataPublicIds, EditorConfig.TaskCount))
                                        {
                                            List<SqlWhere> _WheresPublic = new List<SqlWhere>();

                                            // The TagPublic lookup uses only the public id
                                            // condition.
                                            var _whTableP = DalFactory.EditorDB.TagPublic.GetWhereContain(ESqlConnectionSign.And, JW_TagPublic.FIELD_ID, items4);


                                            _WheresPublic.Add(_whTableP);

                                            List<SqlColumn> _SelectColumnPublic = new List<SqlColumn>();

                                            _SelectColumnPublic.Add(new SqlColumn { ColumnName = JW_TagPublic.FIELD_ID, TableName = JW_TagPublic.TableName });
                                            _SelectColumnPublic.Add(new SqlColumn { ColumnName = JW_TagPublic.FIELD_TYPE, TableName = JW_TagPublic.TableName });

                                            DbCommand aCommand2 = DalFactory.EditorDB.TagPublic.GetSelectUnionCommand(_DbConnection, _WheresPublic, null, null, _SelectColumnPublic.ToArray());

                                            // The type is read from _reader2, and the sub-chain id
                                            // from _reader1.
                                            BTagPublic.GetDataReader(aCommand2, _reader2 =>
                                            {
                                                int type = 0;
                                                // type defaults to 0 when not set by the read, which
                                                // counts as non-phone.
                                                BaseDbHelper.SqlDataReader_Try_Catch(_reader2, JW_TagPublic.FIELD_TYPE, ref type);

                                                // Only the phone type routes the id to _PhoneIds,
                                                // and every other type routes it to _HtmlIds.
                                                if (type == (int)ETagType.Phone)
                                                {
                                                    // The id comes back as an object and is unboxed to
                                                    // long, which throws if it is not a boxed long.
                                                    _PhoneIds.Add((long)BaseDbHelper.SqlDataReader_Try_Catch(_reader1, JW_SubChain.FIELD_ID, typeof(long)));
                                                }
                                                else
                                                {
                                                    _HtmlIds.Add((long)BaseDbHelper.SqlDataReader_Try_Catch(_reader1, JW_SubChain.FIELD_ID, typeof(long)));
                                                }


                                            });
                                        }
                                    }



                                });
                            }
                        }
                    });
                }
                // This final check turns a cancel seen during reading into false.
                if (_TaskCommand.IsCancel)
                {
                    return false;
                }
                // true is returned if not cancelled, whatever number of rows was found.
                return true;

            }
            catch (Exception ex)
            {
                // The log message for this export has its own leading label, which differs from
                // the text and abstract exports.
                LogContext.GetLogger().Print.Error("SQLObject匹配电话导出错误", ex);
                // The result is false for any exception, after it is logged.
                return false;
            }
        }
        /// <summary>
        /// Exports the senior image set (atlas) rows linked to the tag IDs in _SelectedUuid. It uses
        /// the same steps as the other exports against the atlas tables, and returns false on
        /// cancel or exception.
        /// </summary>
        private bool ExportSeniorAtlas(List<string> aExportColumn, List<string> aReportColumn, int aTaskTotalCount, int aTaskCurrentCount)
        {
            // The atlas export runs fully inside this try, so a failure at any nested query
            // returns false.
            try
            {
                // A cancel before the start returns false with no queries made.
                if (_TaskCommand.IsCancel)
                {
                    return false;
                }
                List<SqlColumn> _SelectColumn = new List<SqlColumn>();

                // The senior atlas link and language columns always come first in the select list.
                _SelectColumn.Add(new SqlColumn { ColumnName = JW_SeniorAtlas.FIELD_LINKSTORTAGID, TableName = JW_SeniorAtlas.TableName });
                _SelectColumn.Add(new SqlColumn { ColumnName = JW_SeniorAtlas.FIELD_LANGCODE, TableName = JW_SeniorAtlas.TableName });
                // Caller columns are appended in order, except the create-user and modify-user
                // columns.
                foreach (var item in aExportColumn)
                {
                    if (item == JW_SeniorAtlas.FIELD_CREATEUSER || item == JW_SeniorAtlas.FIELD_MODIFYUSER)
                    {
                        continue;
                    }
                    _SelectColumn.Add(new SqlColumn { ColumnName = item, TableName = JW_SeniorAtlas.TableName });
                }
                // A null or empty ID list returns true right away.
                if (_SelectedUuid == null || _SelectedUuid.Count == 0)
                {
                    return true;
                }
                // One senior atlas query is issued for each ID group from the split helper.
                foreach (var items in TaskSplitHelper<long>.SplitCollectionsByPer(_SelectedUuid, EditorConfig.TaskCount))
                {
                    List<SqlWhere> _Wheres = new List<SqlWhere>();
                    // This condition matches senior atlas rows whose link column holds one of this
                    // group's IDs.
                    var _whTable = DalFactory.EditorDB.SeniorAtlas.GetWhereContain(ESqlConnectionSign.And, JW_SeniorAtlas.FIELD_LINKSTORTAGID, items);
                    _Wheres.Add(_whTable);

                    DbCommand aCommand = null;
                    // With the report filter on, the filter's start and end dates go into the full
                    // command. Otherwise the union command is used.
                    if (_ExportSelectModel.ReportFilter.IsShowReport)
                    {
                        aCommand = DalFactory.EditorDB.SeniorAtlas.GetSelectFullCommand(_DbConnection, _ExportSelectModel.ReportFilter.StartDate, _ExportSelectModel.ReportFilter.EndDate, _Wheres, null, null, _SelectColumn.ToArray());
                    }
                    else
                    {
                        aCommand = DalFactory.EditorDB.SeniorAtlas.GetSelectUnionCommand(_DbConnection, _Wheres, null, null, _SelectColumn.ToArray());
                    }


                    // Each senior atlas row leads to an atlas lookup. A return here skips only
                    // that row.
                    BSeniorAtlas.GetDataReader(aCommand, _reader =>
                    {
                        // After a cancel, rows keep arriving but each one returns here at once.
                        if (_TaskCommand.IsCancel)
                        {
                            return;
                        }
                        long _TableId = 0;

                        // The atlas id is read from the senior row, and _TableId stays 0 if it is
                        // not set.
                        BaseDbHelper.SqlDataReader_Try_Catch(_reader, JW_SeniorAtlas.FIELD_ATLASID, ref _TableId);

                        // Rows without an atlas id produce no further queries.
                        if (_TableId == 0)
                        {
                            return;
                        }

                        // The list always holds one id, so one Atlas query runs for each senior
                        // row.
                        List<long> aDataIdList = new List<long>();
                        aDataIdList.Add(_TableId);

                        // The phone and other lists start empty for each senior atlas row.
                        List<long> _PhoneIds = new List<long>();
                        List<long> _HtmlIds = new List<long>();

                        if (aDataIdList.Count > 0)
                        {
                            foreach (var item in TaskSplitHelper<long>.SplitCollectionsByPer(aDataIdList, EditorConfig.TaskCount))
                            {
                                List<SqlWhere> _WheresBase = new List<SqlWhere>();

                                // This condition matches the Atlas row by its primary id and
                                // follows the copied senior conditions.
                                var _whBaseTable = DalFactory.EditorDB.Atlas.GetWhereContain(ESqlConnectionSign.And, JW_Atlas.FIELD_ID, item);

                                // The senior link condition is always copied, because _Wheres is
                                // set in the outer loop.
                                if (_Wheres != null)
                                {
                                    _WheresBase.AddRange(_Wheres);
                                }
                                _WheresBase.Add(_whBaseTable);

                                List<SqlColumn> _SelectColumnBase = new List<SqlColumn>();

                                _SelectColumnBase.Add(new SqlColumn { ColumnName = JW_Atlas.FIELD_ID, TableName = JW_Atlas.TableName });
                                _SelectColumnBase.Add(new SqlColumn { ColumnName = JW_Atlas.FIELD_TAGPUBLICID, TableName = JW_Atlas.TableName });
                                // The Atlas query always uses the union command, so no report
                                // dates apply at this level.
                                DbCommand aCommand1 = DalFactory.EditorDB.Atlas.GetSelectUnionCommand(_DbConnection, _WheresBase, null, null, _SelectColumnBase.ToArray());

                                // For each Atlas row, the public tag type is looked up, and
                                // _reader1 supplies the id in the innermost callback.
                                BAtlas.GetDataReader(aCommand1, _reader1 =>
                                {
                                    long _PublicId = 0;

                                    // A public id that is not read stays 0 and is skipped below.
                                    BaseDbHelper.SqlDataReader_Try_Catch(_reader1, JW_Atlas.FIELD_TAGPUBLICID, ref _PublicId);

                                    // An atlas row without a public tag id goes into neither list.
                                    if (_PublicId == 0)
                                    {
                                        return;
                                    }

                                    List<long> aDataPublicIds = new List<long>();
                                    aDataPublicIds.Add(_PublicId);
                                    if (aDataPublicIds.Count > 0)
                                    {
                                        // The single public id yields one TagPublic query for each
                                        // atlas row.
                                        foreach (var items4 in TaskSplitHelper<long>.SplitCollectionsByPer(aDataPublicIds, EditorConfig.TaskCount))
                                        {
                                            List<SqlWhere> _WheresPublic = new List<SqlWhere>();

                                            // The TagPublic where list holds only the public id
                                            // condition.
                                            var _whTableP = DalFactory.EditorDB.TagPublic.GetWhereContain(ESqlConnectionSign.And, JW_TagPublic.FIELD_ID, items4);


                                            _WheresPublic.Add(_whTableP);

                                            List<SqlColumn> _SelectColumnPublic = new List<SqlColumn>();

                                            _SelectColumnPublic.Add(new SqlColumn { ColumnName = JW_TagPublic.FIELD_ID, TableName = JW_TagPublic.TableName });
                                            _SelectColumnPublic.Add(new SqlColumn { ColumnName = JW_TagPublic.FIELD_TYPE, TableName = JW_TagPublic.TableName });

                                            DbCommand aCommand2 = DalFactory.EditorDB.TagPublic.GetSelectUnionCommand(_DbConnection, _WheresPublic, null, null, _SelectColumnPublic.ToArray());

                                            // The type is read from _reader2. The value put into a
                                            // list is read from _reader1 under the column name
                                            // JW_SeniorAtlas.FIELD_ID.
                                            BTagPublic.GetDataReader(aCommand2, _reader2 =>
                                            {
                                                int type = 0;
                                                // type stays 0 if not set by the read, and 0 takes
                                                // the non-phone branch.
                                                BaseDbHelper.SqlDataReader_Try_Catch(_reader2, JW_TagPublic.FIELD_TYPE, ref type);

                                                // The phone type sends the value to _PhoneIds, and
                                                // all other types send it to _HtmlIds.
                                                if (type == (int)ETagType.Phone)
                                                {
                                                    // The returned object is unboxed to long, which
                                                    // throws if it is not a boxed long.
                                                    _PhoneIds.Add((long)BaseDbHelper.SqlDataReader_Try_Catch(_reader1, JW_SeniorAtlas.FIELD_ID, typeof(long)));
                                                }
                                                else
                                                {
                                                    _HtmlIds.Add((long)BaseDbHelper.SqlDataReader_Try_Catch(_reader1, JW_SeniorAtlas.FIELD_ID, typeof(long)));
                                                }


                                            });
                                        }
                                    }



                                });
                            }
                        }
                    });
                }
                // Cancellation during reading is reported only here, once all batches have been
                // iterated.
                if (_TaskCommand.IsCancel)
                {
                    return false;
                }
                // A run that is not cancelled returns true, even if no atlas rows matched.
                return true;

            }
            catch (Exception ex)
            {
                // The log message starts with its own label for this export, and the exception is
                // passed along with it.
                LogContext.GetLogger().Print.Error("Atlas匹配电话导出错误", ex);
                // Exceptions are logged and then reported as false.
                return false;
            }
        }
        /// <summary>
        /// Exports the senior navigation extension rows linked to the tag IDs in _SelectedUuid. It
        /// follows the same steps against the navigation supremacy tables, and returns false on
        /// cancel or exception.
        /// </summary>
        private bool ExportSeniorNavigationSupremacy(List<string> aExportColumn, List<string> aReportColumn, int aTaskTotalCount, int aTaskCurrentCount)
        {
            // All three query levels of the navigation export sit in this try, so a throw at any
            // level returns false.
            try
            {
                // A task cancelled before the start returns false without building anything.
                if (_TaskCommand.IsCancel)
                {
                    return false;
                }
                List<SqlColumn> _SelectColumn = new List<SqlColumn>();

                // The link and language columns of the senior navigation table are always selected
                // first.
                _SelectColumn.Add(new SqlColumn { ColumnName = JW_SeniorNavigationSupremacy.FIELD_LINKSTORTAGID, TableName = JW_SeniorNavigationSupremacy.TableName });
                _SelectColumn.Add(new SqlColumn { ColumnName = JW_SeniorNavigationSupremacy.FIELD_LANGCODE, TableName = JW_SeniorNavigationSupremacy.TableName });
                // Requested columns follow in order, with the create-user and modify-user columns
                // excluded.
                foreach (var item in aExportColumn)
                {
                    if (item == JW_SeniorNavigationSupremacy.FIELD_CREATEUSER || item == JW_SeniorNavigationSupremacy.FIELD_MODIFYUSER)
                    {
                        continue;
                    }
                    _SelectColumn.Add(new SqlColumn { ColumnName = item, TableName = JW_SeniorNavigationSupremacy.TableName });
                }
                // With no selected IDs the method returns true and runs no query.
                if (_SelectedUuid == null || _SelectedUuid.Count == 0)
                {
                    return true;
                }
                // The split helper groups the IDs, and each group gets its own senior navigation
                // query.
                foreach (var items in TaskSplitHelper<long>.SplitCollectionsByPer(_SelectedUuid, EditorConfig.TaskCount))
                {
                    List<SqlWhere> _Wheres = new List<SqlWhere>();
                    // This condition matches senior navigation rows whose link column holds one of
                    // this group's IDs.
                    var _whTable = DalFactory.EditorDB.SeniorNavigationSupremacy.GetWhereContain(ESqlConnectionSign.And, JW_SeniorNavigationSupremacy.FIELD_LINKSTORTAGID, items);
                    _Wheres.Add(_whTable);

                    DbCommand aCommand = null;
                    // The report filter decides between the full command with StartDate and
                    // EndDate and the union command without dates.
                    if (_ExportSelectModel.ReportFilter.IsShowReport)
                    {
                        aCommand = DalFactory.EditorDB.SeniorNavigationSupremacy.GetSelectFullCommand(_DbConnection, _ExportSelectModel.ReportFilter.StartDate, _ExportSelectModel.ReportFilter.EndDate, _Wheres, null, null, _SelectColumn.ToArray());
                    }
                    else
                    {
                        aCommand = DalFactory.EditorDB.SeniorNavigationSupremacy.GetSelectUnionCommand(_DbConnection, _Wheres, null, null, _SelectColumn.ToArray());
                    }


                    // Each senior navigation row is processed here, and an early return skips only
                    // that row.
                    BSeniorNavigationSupremacy.GetDataReader(aCommand, _reader =>
                    {
                        // After a cancel, the remaining rows return at once, and the method
                        // returns false after the loop.
                        if (_TaskCommand.IsCancel)
                        {
                            return;
                        }
                        long _TableId = 0;

                        // The navigation extension id is read from the senior row. _TableId
                        // remains 0 if it is not set.
                        BaseDbHelper.SqlDataReader_Try_Catch(_reader, JW_SeniorNavigationSupremacy.FIELD_NAVIGATIONSUPREMACYID, ref _TableId);

                        // A zero id ends work for this row.
                        if (_TableId == 0)
                        {
                            return;
                        }

                        // The single-element list gives exactly one NavigationSupremacy query per
                        // senior row.
                        List<long> aDataIdList = new List<long>();
                        aDataIdList.Add(_TableId);

                        // These lists exist only for the current senior row's callback.
                        List<long> _PhoneIds = new List<long>();
                        List<long> _HtmlIds = new List<long>();

                        if (aDataIdList.Count > 0)
                        {
                            foreach (var item in TaskSplitHelper<long>.SplitCollectionsByPer(aDataIdList, EditorConfig.TaskCount))
                            {
                                List<SqlWhere> _WheresBase = new List<SqlWhere>();

                                // This condition matches the NavigationSupremacy row by primary id
                                // and is added after the copied senior conditions.
                                var _whBaseTable = DalFactory.EditorDB.NavigationSupremacy.GetWhereContain(ESqlConnectionSign.And, JW_NavigationSupremacy.FIELD_ID, item);

                                // The senior link condition always travels into the base query.
                                if (_Wheres != null)
                                {
                                    _WheresBase.AddRange(_Wheres);
                                }
                                _WheresBase.Add(_whBaseTable);

                                List<SqlColumn> _SelectColumnBase = new List<SqlColumn>();

                                _SelectColumnBase.Add(new SqlColumn { ColumnName = JW_NavigationSupremacy.FIELD_ID, TableName = JW_NavigationSupremacy.TableName });
                                _SelectColumnBase.Add(new SqlColumn { ColumnName = JW_NavigationSupremacy.FIELD_TAGPUBLICID, TableName = JW_NavigationSupremacy.TableName });
                                // The base query uses the union command regardless of the report
                                // filter.
                                DbCommand aCommand1 = DalFactory.EditorDB.NavigationSupremacy.GetSelectUnionCommand(_DbConnection, _WheresBase, null, null, _SelectColumnBase.ToArray());

                                // For each navigation row, its public tag is fetched, and _reader1
                                // stays in use for the id read inside.
                                BNavigationSupremacy.GetDataReader(aCommand1, _reader1 =>
                                {
                                    long _PublicId = 0;

                                    // _PublicId stays 0 when not read, and the row is then
                                    // skipped.
                                    BaseDbHelper.SqlDataReader_Try_Catch(_reader1, JW_NavigationSupremacy.FIELD_TAGPUBLICID, ref _PublicId);

                                    // Without a public tag id no type can be looked up, so the row
                                    // is dropped.
                                    if (_PublicId == 0)
                                    {
                                        return;
                                    }

                                    List<long> aDataPublicIds = new List<long>();
                                    aDataPublicIds.Add(_PublicId);
                                    if (aDataPublicIds.Count > 0)
                                    {
                                        // One TagPublic query runs for the single public id.
                                        foreach (var items4 in TaskSplitHelper<long>.SplitCollectionsByPer(aDataPublicIds, EditorConfig.TaskCount))
                                        {
                                            List<SqlWhere> _WheresPublic = new List<SqlWhere>();

                                            // The TagPublic query filters only on the public tag's
                                            // primary id.
                                            var _whTableP = DalFactory.EditorDB.TagPublic.GetWhereContain(ESqlConnectionSign.And, JW_TagPublic.FIELD_ID, items4);


                                            _WheresPublic.Add(_whTableP);

                                            List<SqlColumn> _SelectColumnPublic = new List<SqlColumn>();

                                            _SelectColumnPublic.Add(new SqlColumn { ColumnName = JW_TagPublic.FIELD_ID, TableName = JW_TagPublic.TableName });
                                            _SelectColumnPublic.Add(new SqlColumn { ColumnName = JW_TagPublic.FIELD_TYPE, TableName = JW_TagPublic.TableName });

                                            DbCommand aCommand2 = DalFactory.EditorDB.TagPublic.GetSelectUnionCommand(_DbConnection, _WheresPublic, null, null, _SelectColumnPublic.ToArray());

                                            // The type comes from _reader2. The value put into a
                                            // list is read from _reader1 under the column name
                                            // JW_SeniorNavigationSupremacy.FIELD_ID.
                                            BTagPublic.GetDataReader(aCommand2, _reader2 =>
                                            {
                                                int type = 0;
                                                // A type that is not read stays 0 and is treated as
                                                // non-phone.
                                                BaseDbHelper.SqlDataReader_Try_Catch(_reader2, JW_TagPublic.FIELD_TYPE, ref type);

                                                // The phone type goes to _PhoneIds, and every other
                                                // value goes to _HtmlIds.
                                                if (type == (int)ETagType.Phone)
                                                {
                                                    // The returned object is unboxed to long and throws
                                                    // if it holds anything else.
                                                    _PhoneIds.Add((long)BaseDbHelper.SqlDataReader_Try_Catch(_reader1, JW_SeniorNavigationSupremacy.FIELD_ID, typeof(long)));
                                                }
                                                else
                                                {
                                                    _HtmlIds.Add((long)BaseDbHelper.SqlDataReader_Try_Catch(_reader1, JW_SeniorNavigationSupremacy.FIELD_ID, typeof(long)));
                                                }


                                            });
                                        }
                                    }



                                });
                            }
                        }
                    });
                }
                // A cancel seen while reading becomes false only at this point.
                if (_TaskCommand.IsCancel)
                {
                    return false;
                }
                // true is returned whenever the run was not cancelled, including when nothing
                // matched.
                return true;

            }
            catch (Exception ex)
            {
                // The log message carries its own label for this export together with the
                // exception.
                LogContext.GetLogger().Print.Error("NavigationSupremacy匹配电话导出错误", ex);
                // Any exception gives false after logging.
                return false;
            }
        }
        /// <summary>
        /// Exports the senior Android app-store extension rows linked to the tag IDs in _SelectedUuid.
        /// It uses the same steps as the other exports, and returns false on cancel or exception.
        /// </summary>
        private bool ExportSeniorAndroidMultiSupremacy(List<string> aExportColumn, List<string> aReportColumn, int aTaskTotalCount, int aTaskCurrentCount)
        {
            // The try covers every level of the Android extension export, so a failure anywhere
            // returns false.
            try
            {
                // A cancelled task stops here before any query.
                if (_TaskCommand.IsCancel)
                {
                    return false;
                }
                List<SqlColumn> _SelectColumn = new List<SqlColumn>();

                // The senior Android table's link and language columns are always selected first.
                _SelectColumn.Add(new SqlColumn { ColumnName = JW_SeniorAndroidMultiSupremacy.FIELD_LINKSTORTAGID, TableName = JW_SeniorAndroidMultiSupremacy.TableName });
                _SelectColumn.Add(new SqlColumn { ColumnName = JW_SeniorAndroidMultiSupremacy.FIELD_LANGCODE, TableName = JW_SeniorAndroidMultiSupremacy.TableName });
                // Caller columns follow in order, except the create-user and modify-user columns.
                foreach (var item in aExportColumn)
                {
                    if (item == JW_SeniorAndroidMultiSupremacy.FIELD_CREATEUSER || item == JW_SeniorAndroidMultiSupremacy.FIELD_MODIFYUSER)
                    {
                        continue;
                    }
                    _SelectColumn.Add(new SqlColumn { ColumnName = item, TableName = JW_SeniorAndroidMultiSupremacy.TableName });
                }
                // An empty or null selection returns true with no query.
                if (_SelectedUuid == null || _SelectedUuid.Count == 0)
                {
                    return true;
                }
                // Each ID group from the split helper drives one senior Android query.
                foreach (var items in TaskSplitHelper<long>.SplitCollectionsByPer(_SelectedUuid, EditorConfig.TaskCount))
                {
                    List<SqlWhere> _Wheres = new List<SqlWhere>();
                    // This condition matches senior Android rows whose link column holds one of
                    // this group's IDs.
                    var _whTable = DalFactory.EditorDB.SeniorAndroidMultiSupremacy.GetWhereContain(ESqlConnectionSign.And, JW_SeniorAndroidMultiSupremacy.FIELD_LINKSTORTAGID, items);
                    _Wheres.Add(_whTable);

                    DbCommand aCommand = null;
                    // The report filter chooses the date-bounded full command or the undated union
                    // command.
                    if (_ExportSelectModel.ReportFilter.IsShowReport)
                    {
                        aCommand = DalFactory.EditorDB.SeniorAndroidMultiSupremacy.GetSelectFullCommand(_DbConnection, _ExportSelectModel.ReportFilter.StartDate, _ExportSelectModel.ReportFilter.EndDate, _Wheres, null, null, _SelectColumn.ToArray());
                    }
                    else
                    {
                        aCommand = DalFactory.EditorDB.SeniorAndroidMultiSupremacy.GetSelectUnionCommand(_DbConnection, _Wheres, null, null, _SelectColumn.ToArray());
                    }


                    // Each senior Android row is handled in this callback, and returns inside it
                    // skip only that row.
                    BSeniorAndroidMultiSupremacy.GetDataReader(aCommand, _reader =>
                    {
                        // Once cancelled, the remaining rows return here, and the method later
                        // returns false.
                        if (_TaskCommand.IsCancel)
                        {
                            return;
                        }
                        long _TableId = 0;

                        // The Android extension id is read from the senior row into _TableId,
                        // which starts at 0.
                        BaseDbHelper.SqlDataReader_Try_Catch(_reader, JW_SeniorAndroidMultiSupremacy.FIELD_ANDROIDMULTISUPREMACYID, ref _TableId);

                        // A zero id stops processing for this row.
                        if (_TableId == 0)
                        {
                            return;
                        }

                        // One id in the list means one AndroidMultiSupremacy query per senior row.
                        List<long> aDataIdList = new List<long>();
                        aDataIdList.Add(_TableId);

                        // The lists are created fresh for each senior Android row.
                        List<long> _PhoneIds = new List<long>();
                        List<long> _HtmlIds = new List<long>();

                        if (aDataIdList.Count > 0)
                        {
                            foreach (var item in TaskSplitHelper<long>.SplitCollectionsByPer(aDataIdList, EditorConfig.TaskCount))
                            {
                                List<SqlWhere> _WheresBase = new List<SqlWhere>();

                                // This condition matches the AndroidMultiSupremacy row by primary
                                // id, after the copied senior conditions.
                                var _whBaseTable = DalFactory.EditorDB.AndroidMultiSupremacy.GetWhereContain(ESqlConnectionSign.And, JW_AndroidMultiSupremacy.FIELD_ID, item);

                                // The senior link condition is always copied into the base where
                                // list.
                                if (_Wheres != null)
                                {
                                    _WheresBase.AddRange(_Wheres);
                                }
                                _WheresBase.Add(_whBaseTable);

                                List<SqlColumn> _SelectColumnBase = new List<SqlColumn>();

                                _SelectColumnBase.Add(new SqlColumn { ColumnName = JW_AndroidMultiSupremacy.FIELD_ID, TableName = JW_AndroidMultiSupremacy.TableName });
                                _SelectColumnBase.Add(new SqlColumn { ColumnName = JW_AndroidMultiSupremacy.FIELD_TAGPUBLICID, TableName = JW_AndroidMultiSupremacy.TableName });
                                // The union command is used for the base query whatever the report
                                // filter is.
                                DbCommand aCommand1 = DalFactory.EditorDB.AndroidMultiSupremacy.GetSelectUnionCommand(_DbConnection, _WheresBase, null, null, _SelectColumnBase.ToArray());

                                // For each Android extension row, its public tag is looked up, and
                                // _reader1 supplies the id inside.
                                BAndroidMultiSupremacy.GetDataReader(aCommand1, _reader1 =>
                                {
                                    long _PublicId = 0;

                                    // A public id that is not read stays 0 and leads to the skip
                                    // below.
                                    BaseDbHelper.SqlDataReader_Try_Catch(_reader1, JW_AndroidMultiSupremacy.FIELD_TAGPUBLICID, ref _PublicId);

                                    // Rows with no public tag id go into neither list.
                                    if (_PublicId == 0)
                                    {
                                        return;
                                    }

                                    List<long> aDataPublicIds = new List<long>();
                                    aDataPublicIds.Add(_PublicId);
                                    if (aDataPublicIds.Count > 0)
                                    {
                                        // The one public id gives one TagPublic query.
                                        foreach (var items4 in TaskSplitHelper<long>.SplitCollectionsByPer(aDataPublicIds, EditorConfig.TaskCount))
                                        {
                                            List<SqlWhere> _WheresPublic = new List<SqlWhere>();

                                            // Only the public id condition filters the TagPublic
                                            // query.
                                            var _whTableP = DalFactory.EditorDB.TagPublic.GetWhereContain(ESqlConnectionSign.And, JW_TagPublic.FIELD_ID, items4);


                                            _WheresPublic.Add(_whTableP);

                                            List<SqlColumn> _SelectColumnPublic = new List<SqlColumn>();

                                            _SelectColumnPublic.Add(new SqlColumn { ColumnName = JW_TagPublic.FIELD_ID, TableName = JW_TagPublic.TableName });
                                            _SelectColumnPublic.Add(new SqlColumn { ColumnName = JW_TagPublic.FIELD_TYPE, TableName = JW_TagPublic.TableName });

                                            DbCommand aCommand2 = DalFactory.EditorDB.TagPublic.GetSelectUnionCommand(_DbConnection, _WheresPublic, null, null, _SelectColumnPublic.ToArray());

                                            // The type is read from _reader2. The value put into a
                                            // list is read from _reader1 under the column name
                                            // JW_SeniorAndroidMultiSupremacy.FIELD_ID.
                                            BTagPublic.GetDataReader(aCommand2, _reader2 =>
                                            {
                                                int type = 0;
                                                // type stays 0 when not read, and 0 is non-phone.
                                                BaseDbHelper.SqlDataReader_Try_Catch(_reader2, JW_TagPublic.FIELD_TYPE, ref type);

                                                // The phone type routes the value to _PhoneIds, and
                                                // all other types route it to _HtmlIds.
                                                if (type == (int)ETagType.Phone)
                                                {
                                                    // The object is unboxed to long, which throws if it
                                                    // is not a boxed long.
                                                    _PhoneIds.Add((long)BaseDbHelper.SqlDataReader_Try_Catch(_reader1, JW_SeniorAndroidMultiSupremacy.FIELD_ID, typeof(long)));
                                                }
                                                else
                                                {
                                                    _HtmlIds.Add((long)BaseDbHelper.SqlDataReader_Try_Catch(_reader1, JW_SeniorAndroidMultiSupremacy.FIELD_ID, typeof(long)));
                                                }


                                            });
                                        }
                                    }



                                });
                            }
                        }
                    });
                }
                // Cancellation from inside the callbacks is turned into false here.
                if (_TaskCommand.IsCancel)
                {
                    return false;
                }
                // true means the run finished without cancellation, whether or not rows matched.
                return true;

            }
            catch (Exception ex)
            {
                // This export logs under its own message label with the exception.
                LogContext.GetLogger().Print.Error("AndroidMultiSupremacy匹配电话导出错误", ex);
                // Any exception returns false after it is logged.
                return false;
            }
        }
        /// <summary>
        /// Exports the senior iOS app-store extension rows linked to the tag IDs in _SelectedUuid. It
        /// uses the same steps as the other exports, and returns false on cancel or exception.
        /// </summary>
        private bool ExportSeniorIosMultiSupremacy(List<string> aExportColumn, List<string> aReportColumn, int aTaskTotalCount, int aTaskCurrentCount)
        {
            // The iOS extension export runs entirely in this try, so any nested failure returns
            // false.
            try
            {
                // A cancel before starting returns false with no queries.
                if (_TaskCommand.IsCancel)
                {
                    return false;
                }
                List<SqlColumn> _SelectColumn = new List<SqlColumn>();

                // The senior iOS table's link and language columns always head the select list.
                _SelectColumn.Add(new SqlColumn { ColumnName = JW_SeniorIosMultiSupremacy.FIELD_LINKSTORTAGID, TableName = JW_SeniorIosMultiSupremacy.TableName });
                _SelectColumn.Add(new SqlColumn { ColumnName = JW_SeniorIosMultiSupremacy.FIELD_LANGCODE, TableName = JW_SeniorIosMultiSupremacy.TableName });
                // Requested columns are added in order, skipping the create-user and modify-user
                // columns.
                foreach (var item in aExportColumn)
                {
                    if (item == JW_SeniorIosMultiSupremacy.FIELD_CREATEUSER || item == JW_SeniorIosMultiSupremacy.FIELD_MODIFYUSER)
                    {
                        continue;
                    }
                    _SelectColumn.Add(new SqlColumn { ColumnName = item, TableName = JW_SeniorIosMultiSupremacy.TableName });
                }
                // With no selected IDs, true is returned before any query.
                if (_SelectedUuid == null || _SelectedUuid.Count == 0)
                {
                    return true;
                }
                // Each ID group from the split helper gets one senior iOS query.
                foreach (var items in TaskSplitHelper<long>.SplitCollectionsByPer(_SelectedUuid, EditorConfig.TaskCount))
                {
                    List<SqlWhere> _Wheres = new List<SqlWhere>();
                    // This condition matches senior iOS rows whose link column holds one of this
                    // group's IDs.
                    var _whTable = DalFactory.EditorDB.SeniorIosMultiSupremacy.GetWhereContain(ESqlConnectionSign.And, JW_SeniorIosMultiSupremacy.FIELD_LINKSTORTAGID, items);
                    _Wheres.Add(_whTable);

                    DbCommand aCommand = null;
                    // The full command with the filter's dates is used when the report is shown,
                    // and otherwise the union command is used.
                    if (_ExportSelectModel.ReportFilter.IsShowReport)
                    {
                        aCommand = DalFactory.EditorDB.SeniorIosMultiSupremacy.GetSelectFullCommand(_DbConnection, _ExportSelectModel.ReportFilter.StartDate, _ExportSelectModel.ReportFilter.EndDate, _Wheres, null, null, _SelectColumn.ToArray());
                    }
                    else
                    {
                        aCommand = DalFactory.EditorDB.SeniorIosMultiSupremacy.GetSelectUnionCommand(_DbConnection, _Wheres, null, null, _SelectColumn.ToArray());
                    }


                    // Each senior iOS row is handled here. An early return skips only this row.
                    BSeniorIosMultiSupremacy.GetDataReader(aCommand, _reader =>
                    {
                        // After a cancel, each remaining row returns here, and the method returns
                        // false after the loop.
                        if (_TaskCommand.IsCancel)
                        {
                            return;
                        }
                        long _TableId = 0;

                        // The iOS extension id is read from the senior row, and _TableId stays 0
                        // if it is not set.
                        BaseDbHelper.SqlDataReader_Try_Catch(_reader, JW_SeniorIosMultiSupremacy.FIELD_IOSMULTISUPREMACYID, ref _TableId);

                        // A zero id means no linked row, so nothing more is queried.
                        if (_TableId == 0)
                        {
                            return;
                        }

                        // The list always holds one id, giving one IosMultiSupremacy query for
                        // each senior row.
                        List<long> aDataIdList = new List<long>();
                        aDataIdList.Add(_TableId);

                        // These lists hold results for the current senior row only.
                        List<long> _PhoneIds = new List<long>();
                        List<long> _HtmlIds = new List<long>();

                        if (aDataIdList.Count > 0)
                        {
                            foreach (var item in TaskSplitHelper<long>.SplitCollectionsByPer(aDataIdList, EditorConfig.TaskCount))
                            {
                                List<SqlWhere> _WheresBase = new List<SqlWhere>();

                                // This condition matches the IosMultiSupremacy row by primary id,
                                // after the copied senior conditions.
                                var _whBaseTable = DalFactory.EditorDB.IosMultiSupremacy.GetWhereContain(ESqlConnectionSign.And, JW_IosMultiSupremacy.FIELD_ID, item);

                                // The senior link condition is always carried into the base query.
                                if (_Wheres != null)
                                {
                                    _WheresBase.AddRange(_Wheres);
                                }
                                _WheresBase.Add(_whBaseTable);

                                List<SqlColumn> _SelectColumnBase = new List<SqlColumn>();

                                _SelectColumnBase.Add(new SqlColumn { ColumnName = JW_IosMultiSupremacy.FIELD_ID, TableName = JW_IosMultiSupremacy.TableName });
                                _SelectColumnBase.Add(new SqlColumn { ColumnName = JW_IosMultiSupremacy.FIELD_TAGPUBLICID, TableName = JW_IosMultiSupremacy.TableName });
                                // The base query uses the union command with no report dates.
                                DbCommand aCommand1 = DalFactory.EditorDB.IosMultiSupremacy.GetSelectUnionCommand(_DbConnection, _WheresBase, null, null, _SelectColumnBase.ToArray());

                                // For each iOS extension row, its public tag is looked up, and
                                // _reader1 supplies the id in the innermost callback.
                                BIosMultiSupremacy.GetDataReader(aCommand1, _reader1 =>
                                {
                                    long _PublicId = 0;

                                    // _PublicId stays 0 when not read, and such rows are skipped.
                                    BaseDbHelper.SqlDataReader_Try_Catch(_reader1, JW_IosMultiSupremacy.FIELD_TAGPUBLICID, ref _PublicId);

                                    // No public tag id means no type lookup and no list entry.
                                    if (_PublicId == 0)
                                    {
                                        return;
                                    }

                                    List<long> aDataPublicIds = new List<long>();
                                    aDataPublicIds.Add(_PublicId);
                                    if (aDataPublicIds.Count > 0)
                                    {
                                        // A single TagPublic query runs for the one public id.
                                        foreach (var items4 in TaskSplitHelper<long>.SplitCollectionsByPer(aDataPublicIds, EditorConfig.TaskCount))
                                        {
                                            List<SqlWhere> _WheresPublic = new List<SqlWhere>();

                                            // The TagPublic query filters only on the public tag's
                                            // primary id.
                                            var _whTableP = DalFactory.EditorDB.TagPublic.GetWhereContain(ESqlConnectionSign.And, JW_TagPublic.FIELD_ID, items4);


                                            _WheresPublic.Add(_whTableP);

                                            List<SqlColumn> _SelectColumnPublic = new List<SqlColumn>();

                                            _SelectColumnPublic.Add(new SqlColumn { ColumnName = JW_TagPublic.FIELD_ID, TableName = JW_TagPublic.TableName });
                                            _SelectColumnPublic.Add(new SqlColumn { ColumnName = JW_TagPublic.FIELD_TYPE, TableName = JW_TagPublic.TableName });

                                            DbCommand aCommand2 = DalFactory.EditorDB.TagPublic.GetSelectUnionCommand(_DbConnection, _WheresPublic, null, null, _SelectColumnPublic.ToArray());

                                            // The type is read from _reader2. The value put into a
                                            // list is read from _reader1 under the column name
                                            // JW_SeniorIosMultiSupremacy.FIELD_ID.
                                            BTagPublic.GetDataReader(aCommand2, _reader2 =>
                                            {
                                                int type = 0;
                                                // type remains 0 if not read, and 0 takes the
                                                // non-phone branch.
                                                BaseDbHelper.SqlDataReader_Try_Catch(_reader2, JW_TagPublic.FIELD_TYPE, ref type);

                                                // A phone type sends the value to _PhoneIds, and
                                                // anything else sends it to _HtmlIds.
                                                if (type == (int)ETagType.Phone)
                                                {
                                                    // The returned object is unboxed to long, which
                                                    // throws if it is not a boxed long.
                                                    _PhoneIds.Add((long)BaseDbHelper.SqlDataReader_Try_Catch(_reader1, JW_SeniorIosMultiSupremacy.FIELD_ID, typeof(long)));
                                                }
                                                else
                                                {
                                                    _HtmlIds.Add((long)BaseDbHelper.SqlDataReader_Try_Catch(_reader1, JW_SeniorIosMultiSupremacy.FIELD_ID, typeof(long)));
                                                }


                                            });
                                        }
                                    }



                                });
                            }
                        }
                    });
                }
                // A cancel raised while rows were read is reported as false here.
                if (_TaskCommand.IsCancel)
                {
                    return false;
                }
                // true is returned for any run that was not cancelled, including one that found no
                // rows.
                return true;

            }
            catch (Exception ex)
            {
                // This export logs under its own message label together with the exception.
                LogContext.GetLogger().Print.Error("IosMultiSupremacy匹配电话导出错误", ex);
                // Every exception results in false once logged.
                return false;
            }
        }
    }
}
