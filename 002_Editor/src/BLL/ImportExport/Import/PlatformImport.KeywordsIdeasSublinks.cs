/*
 * Imports keywords, ideas and sublinks from a source database into groups of the target database.
 * Each Import method fills a per-type context with the parent group, the grid-index and
 * tree-status collectors, and insert, update and (for keywords and ideas) tag commands. These
 * commands are created on a connection opened from the import key. It then filters source rows by
 * plan and group and streams them through a data reader into the context's row callback. The Save
 * and Update methods take commands of the same kinds and write one row each. They also record
 * touched UUIDs and groups in members shared across the import.
 */
using App.Logging;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Common.Import;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.DalInterface.Basic;
using log4net;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace Editor.BLL.ImportExport.Import
{
    public partial class PlatformImport
    {
        #region 关键词

        /// <summary>
        /// Streams the keyword rows of the given plan and groups into a KeywordImportContext and
        /// returns true once the reader finishes. Any exception thrown while building commands or
        /// reading is logged and turns into false, so the caller sees only success or failure and
        /// gets no report.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ImportKeywords(long planID, List<long> groupIDList, MGroup parentModel, DBKey _ImportKey, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus)
        {
            // The context carries everything the row callback needs, because the reader calls it
            // with rows only and not with these arguments.
            var _Context = new KeywordImportContext();
            _Context.ParentImport = this;
            _Context.aParentModel = parentModel;
            _Context._GridAgent = _GridAgent;
            _Context._TreeStatus = _TreeStatus;
            _Context._ImportKey = _ImportKey;
            // The report starts with isError false. Nothing in this method sets it to true,
            // because failures here surface through the false return value instead.
            _Context._ImportReport = new ImportReportModel();
            //关键词    
            _Context._ImportReport.DataType = EDataType.Keyword;
            _Context._ImportReport.isError = false;
            try
            {
                // Insert, update and tag commands are bound to the import key's connection, while
                // rows are read below through the separate connection member.
                _Context._DBHelper = new DBHelper(_Context._ImportKey);
                _Context._KeywordInsertCommand = DalFactory.EditorDB.Keyword.GetInsertCommand(_Context._DBHelper.Conn);
                _Context._UpdateColumns = columnNamesByType[EDataType.Keyword];
                // When TagKeywordOpt is noChange, its column is dropped from the update list, so
                // existing keyword rows keep their stored value. For example, a list holding Text
                // and that option's column shrinks to Text alone before the update command is
                // built.
                if (_Context._UpdateColumns.Contains(new KeywordImportUpdateOption().TagKeywordOpt.Name)
                     && selectResult.Setting.TagKeywordOpt == TagKeywordOperat.noChange)
                {
                    _Context._UpdateColumns.Remove(new KeywordImportUpdateOption().TagKeywordOpt.Name);
                }
                // The update command is built after the column list is final, because SetParameter
                // in UpdateKeyword binds exactly these columns.
                _Context._KeywordUpdateCommand = DalFactory.EditorDB.Keyword.GetUpdateCommand(_Context._DBHelper.Conn, 0, _Context._UpdateColumns.ToArray());

                _Context._KeywordTagCommand = DalFactory.EditorDB.Keyword.GetDefaultTagCommand(_Context._DBHelper.Conn, 0);

                List<SqlWhere> _SelectWhere = new List<SqlWhere>();
                // A planID of 0 adds no plan filter. A null or empty groupIDList adds no group
                // filter. Both conditions join with AND when present.
                if (planID != 0)
                {
                    SqlWhere _PlanWhere = DalFactory.EditorDB.Keyword.GetWhereEqual(ESqlConnectionSign.AND, EnumHelper.GetEnumDescription(EGroupColumn.PlanUUID), planID);
                    _SelectWhere.Add(_PlanWhere);
                }
                if (groupIDList != null && groupIDList.Count > 0)
                {
                    SqlWhere _GroupWhere = DalFactory.EditorDB.Keyword.GetWhereContain(ESqlConnectionSign.AND, EnumHelper.GetEnumDescription(EGroupColumn.GroupUUID), groupIDList);
                    _SelectWhere.Add(_GroupWhere);
                }

                BTabs.GetList(connection, null, null, null);

                _Context._Columns = new List<string>() { EnumHelper.GetEnumDescription(EGroupColumn.GroupUUID), EnumHelper.GetEnumDescription(EKeywordColumn.ID), EnumHelper.GetEnumDescription(EKeywordColumn.Text) };
                // In 覆盖 mode, the Tag, UUID and Star column names are appended to the context's
                // column list after GroupUUID, ID and Text.
                if (selectResult.Setting.TagKeywordOpt == TagKeywordOperat.覆盖)
                {
                    _Context._Columns.AddRange(new List<string>() { EnumHelper.GetEnumDescription(EKeywordColumn.Tag), EnumHelper.GetEnumDescription(EKeywordColumn.UUID), EnumHelper.GetEnumDescription(EKeywordColumn.Star) });
                }

                // Each matching source row goes to _Context.ImportKeywordRows. The selected
                // columns come from the keyword entry of columnsByType.
                BKeyword.GetDataReader(connection, _SelectWhere, null, null, _Context.ImportKeywordRows, columnsByType[EDataType.Keyword].ToArray());
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 执行插入
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private ImportReportModel SaveKeyword(DbCommand insert, MGroup parentModel, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus, MKeyword model, MKeyword updateModel)
        {
            // The report is returned in every path. isError becomes true only in the catch block.
            var _ImportReport = new ImportReportModel();
            //关键词    
            _ImportReport.DataType = EDataType.Keyword;
            _ImportReport.isError = false;
            try
            {
                // On cancellation, the method writes nothing and returns a report without an
                // error, so skipped rows are not counted as failures.
                if (taskCommand.IsCancel)
                {
                    return _ImportReport;
                }
                //关键词默认添加
                BKeyword.SetAddDefault(taskCommand.Key, model);

                // The plan and group fields are taken from the parent group before UpdateRepeat
                // and UpdateBak run, so both receive a model already placed under that group.
                model.PlanUUID = parentModel.PlanUUID;
                model.PlanID = parentModel.PlanID;
                model.GroupUUID = parentModel.UUID;
                model.GroupID = parentModel.ID;
                BKeyword.UpdateRepeat(model);

                //更新备份日志
                BKeyword.UpdateBak(model);


                // Insert validation passes no column list, unlike UpdateKeyword, which validates
                // only updateColumns.
                List<ValidResult> _Valid = BKeyword.ToValid(taskCommand.Key, model, null, true);
                List<LocalStatusModel> local = null;
                // Each validation result becomes a ColumnName and ErrorCode pair. No results
                // leaves LocalStatus as an empty string rather than an empty JSON array.
                if (_Valid != null && _Valid.Count > 0)
                {
                    local = new List<LocalStatusModel>();
                    foreach (var val in _Valid)
                    {
                        LocalStatusModel validModel = new LocalStatusModel();
                        validModel.ColumnName = val.ColumnName;
                        validModel.ErrorCode = val.ErrorCode;
                        local.Add(validModel);
                    }
                }
                if (local == null || local.Count == 0) { model.LocalStatus = ""; }
                else { model.LocalStatus = JsonHelper.SerializeObject(local); }


                // The whole model is bound to the insert command. After the insert, the group is
                // recorded in the shared KeywordUuids map keyed by its own UUID, so repeated
                // inserts into one group leave a single entry. The new keyword is also registered
                // with the grid index and the tree status of its parent.
                DalFactory.EditorDB.Keyword.SetParameter(insert, model);
                DalFactory.EditorDB.Keyword.ExecuteNonQuery(insert);
                KeywordUuids[model.GroupUUID] = model.GroupUUID;
                _GridAgent.Add(EDataType.Keyword, parentModel.UUID, model.UUID);
                _TreeStatus.Add(EDataType.Keyword, parentModel.UUID);
                return _ImportReport;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                _ImportReport.isError = true;
                _ImportReport.ErrorData = CreateErrorModel(ex.Message);
                return _ImportReport;
            }
        }

        /// <summary>
        /// 执行修改
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private ImportReportModel UpdateKeyword(DbCommand update, DbCommand tag, MGroup parentModel, List<string> updateColumns, TreeEditStatusFactory _TreeStatus, MKeyword model, MKeyword updateModel)
        {
            // Same report contract as SaveKeyword: isError becomes true only in the catch block.
            var _ImportReport = new ImportReportModel();
            //关键词    
            _ImportReport.DataType = EDataType.Keyword;
            _ImportReport.isError = false;
            try
            {
                if (taskCommand.IsCancel)
                {
                    return _ImportReport;
                }

                // UUID, Tag and ID come from the existing target row, so the update hits that
                // record and keeps its tag. The plan and group fields come from the parent group
                // being imported into.
                model.UUID = updateModel.UUID;
                model.Tag = updateModel.Tag;
                model.ID = updateModel.ID;
                model.GroupID = parentModel.ID;
                model.GroupUUID = parentModel.UUID;
                model.PlanID = parentModel.PlanID;
                model.PlanUUID = parentModel.PlanUUID;

                // Only the columns being updated are validated. Their results replace the old
                // status entries for those same columns, while entries for other columns stay.
                List<ValidResult> _Valid = BKeyword.ToValid(taskCommand.Key, model, updateColumns, true);
                List<LocalStatusModel> local = null;
                if (_Valid != null && _Valid.Count > 0)
                {
                    local = new List<LocalStatusModel>();
                    foreach (var val in _Valid)
                    {
                        LocalStatusModel validModel = new LocalStatusModel();
                        validModel.ColumnName = val.ColumnName;
                        validModel.ErrorCode = val.ErrorCode;
                        local.Add(validModel);
                    }
                }

                // The existing LocalStatus is merged per column. For example, old [Title:E1,
                // Url:E2] with updateColumns [Title] and new results [Title:E3] gives [Url:E2,
                // Title:E3]. The same input with no new results gives [Url:E2]. A null
                // deserialized list with no new results stays null.
                var _OldLocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(updateModel.LocalStatus);
                if (local != null && local.Count > 0)
                {
                    if (_OldLocalStatus == null)
                    {
                        _OldLocalStatus = new List<LocalStatusModel>();
                    }
                    else
                    {
                        _OldLocalStatus.RemoveAll(p => updateColumns.Contains(p.ColumnName));
                    }
                    _OldLocalStatus.AddRange(local);
                }
                else if (_OldLocalStatus != null)
                {
                    _OldLocalStatus.RemoveAll(p => updateColumns.Contains(p.ColumnName));
                }
                // An empty merged list is stored as an empty string, matching how SaveKeyword
                // stores a keyword without validation errors.
                if (_OldLocalStatus == null || _OldLocalStatus.Count == 0) { model.LocalStatus = ""; }
                else { model.LocalStatus = JsonHelper.SerializeObject(_OldLocalStatus); }

                // A row still tagged 默认 is switched to 成功2 after an update. Any other tag read
                // from the existing row is kept as is.
                if (model.Tag == ETagType.默认)
                {
                    model.Tag = ETagType.成功2;
                }

                // Adds the keyword's UUID to the shared keywordIds collection before any statement
                // runs.
                keywordIds.Add(model.UUID);

                // The ID parameter is bound to the row's UUID first, then the model's values are
                // bound for updateColumns only, so columns outside the list are not overwritten.
                DalFactory.EditorDB.Keyword.SetParameter(update, EnumHelper.GetEnumDescription(EKeywordColumn.ID), model.UUID);
                DalFactory.EditorDB.Keyword.SetParameter(update, model, updateColumns.ToArray());
                DalFactory.EditorDB.Keyword.ExecuteNonQuery(update);

                // The tag command runs for this UUID only when EditorConfig.IgnoreTagCheck is 0.
                // Any other value skips it.
                if (EditorConfig.IgnoreTagCheck == 0)
                {
                    DalFactory.EditorDB.Keyword.SetParameter(tag, EnumHelper.GetEnumDescription(EKeywordColumn.ID), model.UUID);
                    DalFactory.EditorDB.Keyword.ExecuteNonQuery(tag);
                }

                // Only the tree status of the parent group is marked. Unlike SaveKeyword, the grid
                // index is not touched, because the row already exists.
                _TreeStatus.Add(EDataType.Keyword, parentModel.UUID);
                return _ImportReport;

            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                _ImportReport.isError = true;
                _ImportReport.ErrorData = CreateErrorModel(ex.Message);
                return _ImportReport;
            }
        }

        #endregion

        #region 想法


        /// <summary>
        /// Mirrors ImportKeywords for ideas. It streams matching idea rows into
        /// IdeaImportContext.ImportIdeaRows and returns false after logging any exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ImportIdeas(long planID, List<long> groupIDList, MGroup parentModel, DBKey _ImportKey, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus)
        {
            var _Context = new IdeaImportContext();
            _Context.ParentImport = this;
            _Context._ImportKey = _ImportKey;
            _Context.aParentModel = parentModel;
            _Context._GridAgent = _GridAgent;
            _Context._TreeStatus = _TreeStatus;
            _Context._ImportReport = new ImportReportModel();
            _Context._ImportReport.DataType = EDataType.Idea;
            _Context._ImportReport.isError = false;
            try
            {
                // Insert, update and tag commands share the connection opened here from the import
                // key. Source rows are read through the connection member.
                var _DBHelper = new DBHelper(_Context._ImportKey);
                _Context._IdeaInsertCommand = DalFactory.EditorDB.Idea.GetInsertCommand(_DBHelper.Conn);
                _Context._UpdateColumns = columnNamesByType[EDataType.Idea];
                // When Desc2Opt is noChange, its column is removed from the update list, so
                // existing ideas keep their stored value for it.
                if (_Context._UpdateColumns.Contains(new IdeaImportUpdateOption().Desc2Opt.Name) && selectResult.Setting.Desc2Opt == Desc2Operat.noChange)
                {
                    _Context._UpdateColumns.Remove(new IdeaImportUpdateOption().Desc2Opt.Name);
                }

                _Context._IdeaUpdateCommand = DalFactory.EditorDB.Idea.GetUpdateCommand(_DBHelper.Conn, 0, _Context._UpdateColumns.ToArray());

                _Context._IdeaTagCommand = DalFactory.EditorDB.Idea.GetDefaultTagCommand(_DBHelper.Conn, 0);

                List<SqlWhere> _SelectWhere = new List<SqlWhere>();
                // The same filter rules as for keywords apply. A planID of 0 means no plan filter,
                // and a null or empty group list means no group filter.
                if (planID != 0)
                {
                    SqlWhere _PlanWhere = DalFactory.EditorDB.Idea.GetWhereEqual(ESqlConnectionSign.AND, EnumHelper.GetEnumDescription(EGroupColumn.PlanUUID), planID);
                    _SelectWhere.Add(_PlanWhere);
                }

                if (groupIDList != null && groupIDList.Count > 0)
                {
                    SqlWhere _GroupWhere = DalFactory.EditorDB.Idea.GetWhereContain(ESqlConnectionSign.AND, EnumHelper.GetEnumDescription(EGroupColumn.GroupUUID), groupIDList);
                    _SelectWhere.Add(_GroupWhere);
                }

                // The selected columns come from the idea entry of columnsByType.
                BIdea.GetDataReader(connection, _SelectWhere, null, null, _Context.ImportIdeaRows, columnsByType[EDataType.Idea].ToArray());
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 执行插入
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private ImportReportModel SaveIdea(DbCommand insert, MGroup parentModel, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus, MIdea model, MIdea updateModel)
        {
            // The report is returned in every path. isError becomes true only when an exception is
            // caught.
            var _ImportReport = new ImportReportModel();
            _ImportReport.DataType = EDataType.Idea;
            _ImportReport.isError = false;
            try
            {
                // Cancellation skips the write and returns a report without an error.
                if (taskCommand.IsCancel)
                {
                    return _ImportReport;
                }
                BIdea.SetAddDefault(taskCommand.Key, model);

                // The plan and group fields are copied from the parent before UpdateRepeat and
                // UpdateBak, so both receive the model already under that group.
                model.PlanUUID = parentModel.PlanUUID;
                model.PlanID = parentModel.PlanID;
                model.GroupUUID = parentModel.UUID;
                model.GroupID = parentModel.ID;
                BIdea.UpdateRepeat(model);

                //更新备份日志
                BIdea.UpdateBak(model);


                // Insert validation passes no column list. Any results are stored as JSON pairs of
                // column name and error code, and otherwise LocalStatus is an empty string.
                List<ValidResult> _Valid = BIdea.ToValid(taskCommand.Key, model, null, true);
                List<LocalStatusModel> local = null;
                if (_Valid != null && _Valid.Count > 0)
                {
                    local = new List<LocalStatusModel>();
                    foreach (var val in _Valid)
                    {
                        LocalStatusModel validModel = new LocalStatusModel();
                        validModel.ColumnName = val.ColumnName;
                        validModel.ErrorCode = val.ErrorCode;
                        local.Add(validModel);
                    }
                }
                if (local == null || local.Count == 0) { model.LocalStatus = ""; }
                else { model.LocalStatus = JsonHelper.SerializeObject(local); }


                // After the insert, the parent group is recorded in IdeaUuids keyed by its own
                // UUID. The new idea is also registered with the grid index and the tree status of
                // its parent.
                DalFactory.EditorDB.Idea.SetParameter(insert, model);
                DalFactory.EditorDB.Idea.ExecuteNonQuery(insert);
                IdeaUuids[model.GroupUUID] = model.GroupUUID;
                _GridAgent.Add(EDataType.Idea, parentModel.UUID, model.UUID);
                _TreeStatus.Add(EDataType.Idea, parentModel.UUID);
                return _ImportReport;
            }
            catch (Exception ex)
            {
                // The exception message becomes the report's error data, so one failing row does
                // not stop the caller.
                LogContext.GetLogger().Print.Error(ex);
                _ImportReport.isError = true;
                _ImportReport.ErrorData = CreateErrorModel(ex.Message);
                return _ImportReport;
            }
        }

        /// <summary>
        /// 执行修改
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private ImportReportModel UpdateIdea(DbCommand update, DbCommand tag, MGroup parentModel, List<string> updateColumns, TreeEditStatusFactory _TreeStatus, MIdea model, MIdea updateModel)
        {
            // Same report contract as SaveIdea.
            var _ImportReport = new ImportReportModel();
            _ImportReport.DataType = EDataType.Idea;
            _ImportReport.isError = false;
            try
            {
                if (taskCommand.IsCancel)
                {
                    return _ImportReport;
                }

                // UUID and Tag are kept from the existing idea so the update targets it. The group
                // and plan fields move to the parent group being imported into.
                model.UUID = updateModel.UUID;
                model.Tag = updateModel.Tag;
                model.GroupID = parentModel.ID;
                model.GroupUUID = parentModel.UUID;
                model.PlanID = parentModel.PlanID;
                model.PlanUUID = parentModel.PlanUUID;

                // Validation is limited to updateColumns, and the old status entries for exactly
                // those columns are replaced.
                List<ValidResult> _Valid = BIdea.ToValid(taskCommand.Key, model, updateColumns, true);
                List<LocalStatusModel> local = null;
                if (_Valid != null && _Valid.Count > 0)
                {
                    local = new List<LocalStatusModel>();
                    foreach (var val in _Valid)
                    {
                        LocalStatusModel validModel = new LocalStatusModel();
                        validModel.ColumnName = val.ColumnName;
                        validModel.ErrorCode = val.ErrorCode;
                        local.Add(validModel);
                    }
                }

                // Merges LocalStatus per column. For example, old [Desc1:E1, Url:E2] with
                // updateColumns [Desc1] and new results [Desc1:E4] gives [Url:E2, Desc1:E4]. With
                // no new results it gives [Url:E2], and an empty result is stored as an empty
                // string.
                var _OldLocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(updateModel.LocalStatus);
                if (local != null && local.Count > 0)
                {
                    if (_OldLocalStatus == null)
                    {
                        _OldLocalStatus = new List<LocalStatusModel>();
                    }
                    else
                    {
                        _OldLocalStatus.RemoveAll(p => updateColumns.Contains(p.ColumnName));
                    }
                    _OldLocalStatus.AddRange(local);
                }
                else if (_OldLocalStatus != null)
                {
                    _OldLocalStatus.RemoveAll(p => updateColumns.Contains(p.ColumnName));
                }
                if (_OldLocalStatus == null || _OldLocalStatus.Count == 0) { model.LocalStatus = ""; }
                else { model.LocalStatus = JsonHelper.SerializeObject(_OldLocalStatus); }


                // A 默认 tag becomes 成功2 after an update. Other tags stay as read from the existing
                // row.
                if (model.Tag == ETagType.默认)
                {
                    model.Tag = ETagType.成功2;
                }

                // Adds the idea's UUID to the shared ideaIds collection before the update
                // statement runs.
                ideaIds.Add(model.UUID);

                // The ID parameter gets the idea's UUID, then only updateColumns are bound from
                // the model before executing.
                DalFactory.EditorDB.Idea.SetParameter(update, EnumHelper.GetEnumDescription(EKeywordColumn.ID), model.UUID);
                DalFactory.EditorDB.Idea.SetParameter(update, model, updateColumns.ToArray());
                DalFactory.EditorDB.Idea.ExecuteNonQuery(update);

                // The tag command runs only when EditorConfig.IgnoreTagCheck is 0.
                if (EditorConfig.IgnoreTagCheck == 0)
                {
                    DalFactory.EditorDB.Idea.SetParameter(tag, EnumHelper.GetEnumDescription(EKeywordColumn.ID), model.UUID);
                    DalFactory.EditorDB.Idea.ExecuteNonQuery(tag);
                }

                // Marks only the tree status of the parent group. An updated idea is not added to
                // the grid index.
                _TreeStatus.Add(EDataType.Idea, parentModel.UUID);
                return _ImportReport;

            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                _ImportReport.isError = true;
                _ImportReport.ErrorData = CreateErrorModel(ex.Message);
                return _ImportReport;
            }
        }


        #endregion

        /// <summary>
        /// Streams the sublinks of one group into SublinkImportContext.ImportSublinkRows and
        /// returns true. Any exception is logged and returns false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ImportSublinks(long id, MGroup parentModel, DBKey _ImportKey, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus)
        {
            var _Context = new SublinkImportContext();
            _Context.ParentImport = this;
            _Context.aParentModel = parentModel;
            _Context._GridAgent = _GridAgent;
            _Context._TreeStatus = _TreeStatus;
            _Context._ImportReport = new ImportReportModel();
            _Context._ImportReport.DataType = EDataType.Sublink;
            _Context._ImportReport.isError = false;
            try
            {
                var _DBHelper = new DBHelper(_ImportKey);
                _Context._SublinkInsertCommand = DalFactory.EditorDB.Sublink.GetInsertCommand(_DBHelper.Conn);
                // The sublink update columns are GroupUUID, Tag and Url plus the keys of the QH360
                // sublink column map. Distinct removes a name that appears in both, so each column
                // is bound once.
                var _SublinkUpdateColumns = new List<string>() { EnumHelper.GetEnumDescription(ESublinkColumn.GroupUUID), EnumHelper.GetEnumDescription(ESublinkColumn.Tag), EnumHelper.GetEnumDescription(ESublinkColumn.Url) };
                _SublinkUpdateColumns.AddRange(ImportUpdateColumn.QH360Column.SublinkColumn.Keys.ToList());
                _SublinkUpdateColumns = _SublinkUpdateColumns.Distinct().ToList();
                // Sublinks get insert and update commands but no tag command, unlike keywords and
                // ideas.
                _Context._SublinkUpdateCommand = DalFactory.EditorDB.Sublink.GetUpdateCommand(_DBHelper.Conn, 0, _SublinkUpdateColumns.ToArray());


                List<SqlWhere> _SelectWhere = new List<SqlWhere>();
                // Only one filter is used: GroupUUID must equal id. There is no plan condition.
                SqlWhere _GroupWhere = DalFactory.EditorDB.Sublink.GetWhereEqual(ESqlConnectionSign.AND, EnumHelper.GetEnumDescription(EGroupColumn.GroupUUID), id);
                _SelectWhere.Add(_GroupWhere);

                // No column list is passed to the reader, unlike the keyword and idea readers.
                BSublink.GetDataReader(connection, _SelectWhere, null, null, _Context.ImportSublinkRows);
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
    }
}
