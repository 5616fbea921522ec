/*
 * Applies bulk edits to the text and URL fields of SeniorTagAbstract records and saves the changed
 * rows. OneClickEditOneData runs a shared word edit over the chosen fields of one in-memory model.
 * TrackURL loads the given UUIDs chunk by chunk, edits their target URLs through URLEditFun and
 * writes each changed row back with a new Tag and LastUpdateTime. CheckPara does the same over
 * every row in the table, appending a configured parameter string through DoCommon. In both save
 * paths the database commit runs before the tree edit status commit, and the optional tag check
 * command runs after each row update. UpdateTrackPara updates a model's status and converts its
 * URLs only when conversion is enabled in config.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Editor.Domain.EditorDB;
using Editor.Domain.Common;
using Pro.Common;
using Editor.DalInterface.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain.Error;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using Editor.Domain.SQL.Model;
using System.Data.Common;
using Editor.Domain.Config;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorTagAbstract
    {
        #region  OneClickEdit

        #region EditOneData
        /// <summary>
        /// 一键编辑一条数据
        /// </summary>
        /// <param name="aModel">要编辑的标签数据</param>
        /// <param name="aColumns">更新哪些字段</param>
        static bool OneClickEditOneData(MSeniorTagAbstract aModel, WordCommonEditModel aColumns)
        {
            // ret becomes true as soon as any field's helper reports a change. It stays true even
            // if a later field throws, because the catch only logs.
            bool ret = false;
            try
            {
                // Columns are handled in the order they appear in Coloums and matched
                // case-sensitively against the case labels; unknown names hit default and are
                // ignored. A duplicated name edits the field twice, the second time on the already
                // edited value.
                foreach (var aColumn in aColumns.Coloums)
                {
                    switch (aColumn)
                    {
                        case "Title":
                            // With IsSkipNull true, a null or empty Title is left alone; with it
                            // false, the empty value still goes to the helper, and any NewValue it
                            // reports is stored.
                            if (aColumns.IsSkipNull && string.IsNullOrEmpty(aModel.Title))
                            {
                                //要求跳过空值，且值为空，那么将不编辑该字段
                                break;
                            }
                            // Only the Result flag decides whether NewValue is assigned, so a
                            // helper reporting no change leaves both the field and ret as they
                            // were.
                            var aTitleResult = WordEditHelper.WordEditCommon(aModel.Title, aColumns.CommonString);
                            if (aTitleResult.Result)
                            {
                                aModel.Title = aTitleResult.NewValue;
                                ret = true;
                            }
                            break;
                        case "DescText":
                            if (aColumns.IsSkipNull && string.IsNullOrEmpty(aModel.DescText))
                            {
                                break;
                            }
                            var aDescTextResult = WordEditHelper.WordEditCommon(aModel.DescText, aColumns.CommonString);
                            if (aDescTextResult.Result)
                            {
                                aModel.DescText = aDescTextResult.NewValue;
                                ret = true;
                            }
                            break;
                        case "ShowUrl":
                            if (aColumns.IsSkipNull && string.IsNullOrEmpty(aModel.ShowUrl))
                            {
                                break;
                            }
                            var aShowUrlResult = WordEditHelper.WordEditCommon(aModel.ShowUrl, aColumns.CommonString);
                            if (aShowUrlResult.Result)
                            {
                                aModel.ShowUrl = aShowUrlResult.NewValue;
                                ret = true;
                            }
                            break;
                        case "TargetUrl":
                            if (aColumns.IsSkipNull && string.IsNullOrEmpty(aModel.TargetUrl))
                            {
                                break;
                            }
                            // The three URL columns (TargetUrl, TargetUrl1, TargetUrl2) go through
                            // WordEditCommonHttp instead of WordEditCommon; every other handled
                            // column uses the plain helper.
                            var aTargetUrlResult = WordEditHelper.WordEditCommonHttp(aModel.TargetUrl, aColumns.CommonString);
                            if (aTargetUrlResult.Result)
                            {
                                aModel.TargetUrl = aTargetUrlResult.NewValue;
                                ret = true;
                            }
                            break;
                        case "Tag1H1":
                            if (aColumns.IsSkipNull && string.IsNullOrEmpty(aModel.Tag1H1))
                            {
                                break;
                            }
                            var aTag1H1Result = WordEditHelper.WordEditCommon(aModel.Tag1H1, aColumns.CommonString);
                            if (aTag1H1Result.Result)
                            {
                                aModel.Tag1H1 = aTag1H1Result.NewValue;
                                ret = true;
                            }
                            break;
                        case "Text1":
                            if (aColumns.IsSkipNull && string.IsNullOrEmpty(aModel.Text1))
                            {
                                break;
                            }
                            var aText1Result = WordEditHelper.WordEditCommon(aModel.Text1, aColumns.CommonString);
                            if (aText1Result.Result)
                            {
                                aModel.Text1 = aText1Result.NewValue;
                                ret = true;
                            }
                            break;
                        case "TargetUrl1":
                            if (aColumns.IsSkipNull && string.IsNullOrEmpty(aModel.TargetUrl1))
                            {
                                break;
                            }
                            var aTargetUrl1Result = WordEditHelper.WordEditCommonHttp(aModel.TargetUrl1, aColumns.CommonString);
                            if (aTargetUrl1Result.Result)
                            {
                                aModel.TargetUrl1 = aTargetUrl1Result.NewValue;
                                ret = true;
                            }
                            break;
                        case "Tag2H1":
                            if (aColumns.IsSkipNull && string.IsNullOrEmpty(aModel.Tag2H1))
                            {
                                break;
                            }
                            var aTag2H1Result = WordEditHelper.WordEditCommon(aModel.Tag2H1, aColumns.CommonString);
                            if (aTag2H1Result.Result)
                            {
                                aModel.Tag2H1 = aTag2H1Result.NewValue;
                                ret = true;
                            }
                            break;
                        case "Text2":
                            if (aColumns.IsSkipNull && string.IsNullOrEmpty(aModel.Text2))
                            {
                                break;
                            }
                            var aText2Result = WordEditHelper.WordEditCommon(aModel.Text2, aColumns.CommonString);
                            if (aText2Result.Result)
                            {
                                aModel.Text2 = aText2Result.NewValue;
                                ret = true;
                            }
                            break;
                        case "TargetUrl2":
                            if (aColumns.IsSkipNull && string.IsNullOrEmpty(aModel.TargetUrl2))
                            {
                                break;
                            }
                            var aTargetUrl2Result = WordEditHelper.WordEditCommonHttp(aModel.TargetUrl2, aColumns.CommonString);
                            if (aTargetUrl2Result.Result)
                            {
                                aModel.TargetUrl2 = aTargetUrl2Result.NewValue;
                                ret = true;
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed; fields edited before the throw keep their
                // new values, and the method returns ret as it stood.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return ret;
        }
        #endregion

        #region 编辑URL
        /// <summary>
        /// Returns an AdvEditResult whose Result is true only when no cancel or chunk failure was
        /// seen after the loop and the commit calls completed.
        /// </summary>
        public static AdvEditResult TrackURL(TaskCommand aComm, DBKey aKey, List<long> UUIDs, MConditionTemplate aTemplate)
        {
            // The transaction begun on this helper is committed or rolled back at the end, and its
            // writer is released in the outer finally on every path.
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            var _EditResult = new AdvEditResult();
            try
            {
                // Cancelling before any work returns Result false without reading rows; the
                // finally block still releases the writer.
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }
                // UUID, Tag and LastUpdateTime are always read and written, followed by the
                // template's URL columns. For example, Coloums ["TargetUrl1"] gives UUID, Tag,
                // LastUpdateTime, TargetUrl1.
                var _UpdateColumns = new List<string>();
                _UpdateColumns.Add(nameof(MSeniorTagAbstract.UUID));
                _UpdateColumns.Add("Tag");
                _UpdateColumns.Add("LastUpdateTime");

                // With Coloums null only the three fixed columns are used, and URLEditFun then
                // reports no change, so no row is written.
                if (aTemplate.URLModel.Coloums != null)
                {
                    _UpdateColumns.AddRange(aTemplate.URLModel.Coloums);
                }
                // One timestamp is taken before the loop, so every row saved in this run gets the
                // same LastUpdateTime.
                var _UpdateTime = DateTime.Now;

                int _TaskTotalCount = UUIDs.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                // UUIDs is split into chunks sized by EditorConfig.TaskCount, and each chunk runs
                // as its own body, one at a time. _TaskResult and _TreeStatus are shared across
                // these bodies.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(UUIDs, EditorConfig.TaskCount), new ParallelOptions() { MaxDegreeOfParallelism = 1 }, bList =>
                {
                    // Checks cancellation before any connection is opened for this chunk; setting
                    // _TaskResult false makes the final check roll back.
                    if (aComm.IsCancel)
                    {
                        _TaskResult = false;
                        return;
                    }
                    // Two helpers per chunk: one carries the select reader and the update command,
                    // the other the tag check command. Both are released in this chunk's finally.
                    DBHelper _DBHelper2 = new DBHelper(aKey);
                    DBHelper _tagCheckHelper = new DBHelper(aKey);
                    try
                    {
                        if (aComm.IsCancel)
                        {
                            _TaskResult = false;
                            return;
                        }

                        // The select list and the update list are built from the same names, so
                        // each row is written back with exactly the columns it was read with.
                        List<SqlColumn> _SqlColumns = new List<SqlColumn>();
                        foreach (var aColumn in _UpdateColumns)
                        {
                            _SqlColumns.Add(new SqlColumn() { ColumnName = aColumn, TableName = Editor.Domain.EditorDB.JW_SeniorTagAbstract.TableName });
                        }
                        // Each batch reads the rows of its chunk bList.
                        using (DbCommand comm = _access.GetSelectCommand(_DBHelper2.Conn, new List<SqlWhere>() { _access.GetWhereContain(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, nameof(MSeniorTagAbstract.UUID), bList) }, null, null, _SqlColumns.ToArray()))
                        using (DbCommand commWid = _access.GetUpdateCommand(_DBHelper2.Conn, 0, _UpdateColumns.ToArray()))
                        using (DbCommand commTagCheck = _access.GetDefaultTagCommand(_tagCheckHelper.Conn, 0))
                        using (DbDataReader dataReader = _access.ExecuteReader(comm))
                        {
                            if (dataReader != null)
                            {
                                while (dataReader.Read())
                                {
                                    // A failure seen through _TaskResult stops reading the rest of
                                    // this chunk.
                                    if (_TaskResult == false)
                                    {
                                        return;
                                    }
                                    // Cancelling mid-chunk leaves _TaskResult alone, but the check
                                    // after the loop reads aComm.IsCancel directly and rolls back.
                                    if (aComm.IsCancel)
                                    {
                                        return;
                                    }
                                    var _Item = new MSeniorTagAbstract();
                                    ReaderToModel(dataReader, _Item, _SqlColumns.ToArray());

                                    // URLEditFun changes _Item in place; rows it leaves unchanged
                                    // are skipped with no validation and no write.
                                    var isChange = URLEditFun(_Item, aTemplate);

                                    if (isChange)
                                    {
                                        // Each ToValid result is copied into a LocalStatusModel
                                        // carrying its column name and error code.
                                        var ValidationResultList = ToValid(aKey, _Item);
                                        List<LocalStatusModel> histories = null;
                                        if (ValidationResultList != null && ValidationResultList.Count > 0)
                                        {
                                            histories = new List<LocalStatusModel>();
                                            foreach (var result in ValidationResultList)
                                            {
                                                var history = new LocalStatusModel();
                                                history.ColumnName = result.ColumnName;
                                                history.ErrorCode = result.ErrorCode;
                                                histories.Add(history);
                                            }
                                        }
                                        // An untouched row becomes Update when it is edited; all other
                                        // tag values are written back unchanged.
                                        if (_Item.Tag == Domain.CommEnum.ETagType.Default)
                                        {
                                            _Item.Tag = Domain.CommEnum.ETagType.Update;
                                        }
                                        _Item.LastUpdateTime = _UpdateTime;
                                        // The UUID parameter is set on its own, then the values of
                                        // every update column are taken from the edited model.
                                        _access.SetParameter(commWid, nameof(MSeniorTagAbstract.UUID), _Item.UUID);
                                        _access.SetParameter(commWid, _Item, _UpdateColumns.ToArray());
                                        _access.ExecuteNonQuery(commWid);//第一次不需要判断标签状态
                                        // The tag check runs only when IgnoreTagCheck is exactly
                                        // 0; any other value skips it for every row.
                                        if (EditorConfig.IgnoreTagCheck == 0)
                                        {
                                            _access.SetParameter(commTagCheck, nameof(MSeniorTagAbstract.UUID), _Item.UUID);
                                            _access.ExecuteNonQuery(commTagCheck);
                                        }

                                        // The changed row's group is queued on the shared tree
                                        // status, which is committed only after the database
                                        // commit succeeds.
                                        _TreeStatus.Add(Domain.CommEnum.EDataType.SeniorTagAbstract, _Item.GroupUUID);
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure in one batch sets _TaskResult to false, so the check after the
                        // loop rolls back the shared transaction.
                        _TaskResult = false;
                        App.Logging.LogContext.GetLogger().Print.Error(ex);
                        _EditResult.Result = false;
                        return;
                    }
                    finally
                    {
                        // Running in finally frees both helpers whether the chunk finished,
                        // returned early or threw.
                        _DBHelper2.ReleaseWriter();
                        _tagCheckHelper.ReleaseWriter();
                    }
                });
                // A cancel or any failed chunk rolls back the whole run, not just the failing
                // chunk.
                if (aComm.IsCancel || _TaskResult == false)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }
                // The database commit comes first, so a throw there reaches the catch and rolls
                // back before any tree status is committed.
                _DBHelper.Commit();
                _TreeStatus.Commit();

                _EditResult.Result = true;
                return _EditResult;
            }
            catch (Exception ex)
            {
                // Catches failures outside the chunk bodies, such as building the column list, and
                // rolls back with Result false.
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// Applies URLEditHelper.URLEditHttp, passing the whole template, to each listed target URL
        /// field and returns true if any of them changed. Only the three target URL names are
        /// handled here; other names in Coloums produce no change.
        /// </summary>
        public static bool URLEditFun(MSeniorTagAbstract aSource, MConditionTemplate aModel)
        {
            bool isChange = false;
            try
            {

                //URL编辑
                if (aModel.URLModel.Coloums != null)
                {
                    foreach (var aColumn in aModel.URLModel.Coloums)
                    {
                        switch (aColumn)
                        {
                            case "TargetUrl":
                                var aTargetURLResult = URLEditHelper.URLEditHttp(aSource.TargetUrl, aModel);
                                if (aTargetURLResult.Result)
                                {
                                    aSource.TargetUrl = aTargetURLResult.NewValue;
                                    isChange = true;
                                }
                                break;
                            case "TargetUrl1":
                                var aTargetURL1Result = URLEditHelper.URLEditHttp(aSource.TargetUrl1, aModel);
                                if (aTargetURL1Result.Result)
                                {
                                    aSource.TargetUrl1 = aTargetURL1Result.NewValue;
                                    isChange = true;
                                }
                                break;
                            case "TargetUrl2":
                                var aTargetURL2Result = URLEditHelper.URLEditHttp(aSource.TargetUrl2, aModel);
                                if (aTargetURL2Result.Result)
                                {
                                    aSource.TargetUrl2 = aTargetURL2Result.NewValue;
                                    isChange = true;
                                }
                                break;

                            default:
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged and swallowed; URLs changed before the throw keep their new values, and
                // isChange still reports them.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return isChange;
        }
        #endregion
        #endregion

        #region 常用检查
        /// <summary>
        /// 常用检查
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aComm"></param>
        /// <param name="aCurrentCount"></param>
        public static void CheckPara(DBKey aKey, TaskCommand aComm, int aCurrentCount)
        {
            // Reads every row of the table (the select has no where clause) and rewrites its three
            // target URLs through DoCommon. The select, update and tag check commands all run on
            // this one transaction's connection.
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel)
                {
                    // An early return here makes no Commit or Rollback call; the finally block
                    // still releases the writer, which rolls the transaction back, and reports
                    // progress.
                    return;
                }
                // GroupUUID is selected here so the tree status entry for a changed row carries
                // its real group.
                List<SqlColumn> _SqlColumns = new List<SqlColumn>()
                {
                    new SqlColumn(){ColumnName=nameof(MSeniorTagAbstract.GroupUUID),TableName=Editor.Domain.EditorDB.JW_SeniorTagAbstract.TableName},
                    new SqlColumn(){ColumnName=nameof(MSeniorTagAbstract.UUID),TableName=Editor.Domain.EditorDB.JW_SeniorTagAbstract.TableName},
                    new SqlColumn(){ColumnName=nameof(MSeniorTagAbstract.TargetUrl),TableName=Editor.Domain.EditorDB.JW_SeniorTagAbstract.TableName},
                    new SqlColumn(){ColumnName=nameof(MSeniorTagAbstract.TargetUrl1),TableName=Editor.Domain.EditorDB.JW_SeniorTagAbstract.TableName},
                    new SqlColumn(){ColumnName=nameof(MSeniorTagAbstract.TargetUrl2),TableName=Editor.Domain.EditorDB.JW_SeniorTagAbstract.TableName},
                    new SqlColumn(){ColumnName="Tag",TableName=Editor.Domain.EditorDB.JW_SeniorTagAbstract.TableName},
                };
                // The update list is fixed: all three URLs are written back even if only one
                // changed, the others with the values just read.
                string[] _UpdateColumns = new string[] { nameof(MSeniorTagAbstract.TargetUrl), nameof(MSeniorTagAbstract.TargetUrl1), nameof(MSeniorTagAbstract.TargetUrl2), nameof(MSeniorTagAbstract.UUID), "Tag", "LastUpdateTime" };
                var _Columns = new List<string>() { nameof(MSeniorTagAbstract.TargetUrl), nameof(MSeniorTagAbstract.TargetUrl1), nameof(MSeniorTagAbstract.TargetUrl2) };
                var aUpdateTime = DateTime.Now;
                bool aValidAll = true;

                // The configured format string is filled with aKey.Key once, and the same text is
                // applied to every row and column.
                var XLSText = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key);
                //linq 无效 循环利用同一个command新建无法成功,利用同一个reader循环update或create新的command都会提示冲突
                if (aComm.IsCancel)
                {
                    return;
                }
                using (DbCommand comm = _access.GetSelectCommand(_DBHelper.Conn, null, null, null, _SqlColumns.ToArray()))
                using (DbCommand commWid = _access.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                using (DbCommand commTagCheck = _access.GetDefaultTagCommand(_DBHelper.Conn, 0))
                using (DbDataReader dataReader = _access.ExecuteReader(comm))
                {
                    if (dataReader != null)
                        while (dataReader.Read())
                        {
                            if (aValidAll == false)
                            {
                                return;
                            }
                            // Returning mid-read skips both Commit and Rollback; the finally block
                            // still releases the writer and reports progress.
                            if (aComm.IsCancel)
                            {
                                return;
                            }
                            var _Item = new MSeniorTagAbstract();

                            ReaderToModel(dataReader, _Item, _SqlColumns.ToArray());

                            // DoCommon changes _Item in place and returns true if at least one URL
                            // received the parameter.
                            if (DoCommon(_Item, XLSText, _Columns)) //是否存在变化
                            {

                                // Validation results are copied into LocalStatusModel entries the
                                // same way as in TrackURL.
                                var ValidationResultList = ToValid(aKey, _Item);
                                List<LocalStatusModel> histories = null;
                                if (ValidationResultList != null && ValidationResultList.Count > 0)
                                {
                                    histories = new List<LocalStatusModel>();
                                    foreach (var result in ValidationResultList)
                                    {
                                        var history = new LocalStatusModel();
                                        history.ColumnName = result.ColumnName;
                                        history.ErrorCode = result.ErrorCode;
                                        histories.Add(history);
                                    }
                                }
                                // As in TrackURL, an untouched row that changed becomes Update.
                                if (_Item.Tag == Domain.CommEnum.ETagType.Default)
                                {
                                    _Item.Tag = Domain.CommEnum.ETagType.Update;
                                }
                                // One timestamp, taken before the read, is shared by every row
                                // updated in this pass.
                                _Item.LastUpdateTime = aUpdateTime;

                                _access.SetParameter(commWid, nameof(MSeniorTagAbstract.UUID), _Item.UUID);
                                _access.SetParameter(commWid, _Item, _UpdateColumns);
                                _access.ExecuteNonQuery(commWid);
                                // As in TrackURL, the tag check runs only when IgnoreTagCheck is
                                // 0.
                                if (EditorConfig.IgnoreTagCheck == 0)
                                {
                                    _access.SetParameter(commTagCheck, nameof(MSeniorTagAbstract.UUID), _Item.UUID);
                                    _access.ExecuteNonQuery(commTagCheck);
                                }
                                _TreeStatus.Add(Domain.CommEnum.EDataType.SeniorTagAbstract, _Item.GroupUUID);
                            }
                        }

                }
                // Cancel or a failed validation flag discards every row update made in this pass.
                if (aComm.IsCancel || !aValidAll)
                {
                    _DBHelper.Rollback();
                    return;
                }
                // The database commit comes before the tree status commit, so group status is
                // saved only for data that was saved.
                _DBHelper.Commit();
                _TreeStatus.Commit();
                return;
            }
            catch (Exception ex)
            {
                // Any exception rolls back the whole pass and is logged, not rethrown, so the
                // caller only sees the progress report.
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error("常用检查出错", ex);
                return;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
                // Runs on every exit path, whether success, cancel or exception, and reports
                // aCurrentCount against the command's MaxValue.
                aComm.ReportValue(aCurrentCount, aComm.MaxValue);
            }
        }

        /// <summary>
        /// 常用检查：处理跳转URL，有变化时返回true
        /// </summary>
        /// <param name="aItem"></param>
        /// <param name="aText"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        static bool DoCommon(MSeniorTagAbstract aItem, string aText, List<string> aColumns)
        {
            // Each listed column gets aText appended through AddUrlParameter, and the method
            // returns true if any URL changed. On an exception it returns false even when fields
            // were already changed, so the caller skips writing that row.
            try
            {
                bool ret = false;
                foreach (var Column in aColumns)
                {
                    switch (Column)
                    {

                        case "TargetUrl":
                            //跳转URL处理
                            var TargetURL = UrlParameterEditing.UrlParameterEditor.AddUrlParameter(aItem.TargetUrl, aText);
                            // Only a true Result replaces the URL. A false Result leaves the field
                            // and ret unchanged.
                            if (TargetURL.Result)
                            {
                                aItem.TargetUrl = TargetURL.NewValue;
                                ret = true;
                            }
                            break;
                        case "TargetUrl1":
                            //跳转URL处理
                            var TargetURL1 = UrlParameterEditing.UrlParameterEditor.AddUrlParameter(aItem.TargetUrl1, aText);
                            if (TargetURL1.Result)
                            {
                                aItem.TargetUrl1 = TargetURL1.NewValue;
                                ret = true;
                            }
                            break;
                        case "TargetUrl2":
                            //跳转URL处理
                            var TargetURL2 = UrlParameterEditing.UrlParameterEditor.AddUrlParameter(aItem.TargetUrl2, aText);
                            if (TargetURL2.Result)
                            {
                                aItem.TargetUrl2 = TargetURL2.NewValue;
                                ret = true;
                            }
                            break;
                        default:
                            break;
                    }
                }
                return ret;
            }
            catch (Exception ex)
            {
                // The model may already hold changed URLs here, but returning false keeps
                // CheckPara from saving them.
                App.Logging.LogContext.GetLogger().Print.Error("常用检查出错", ex);
                return false;
            }
        }
        #endregion

        #region 用于转换展示URL
        /// <summary>
        /// Returns at once for a null model. Otherwise UpdateStatus always runs first, and
        /// ConvertTrackURL runs only when EditorConfig.IsConv is true.
        /// </summary>
        public static void UpdateTrackPara(DBKey aKey, MSeniorTagAbstract aModel, List<String> aColumns, string aPCPara)
        {
            try
            {
                if (aModel == null)
                {
                    return;
                }

                //更新状态
                UpdateStatus(aModel, aColumns);

                // With conversion off, only the status update takes effect, and the URLs in
                // aColumns are left as they are.
                if (EditorConfig.IsConv == false)
                {
                    return;
                }

                //转换URL
                ConvertTrackURL(aModel, aColumns, aPCPara);

                return;
            }
            catch (Exception ex)
            {
                // Exceptions from either step are logged with a fixed message and swallowed, so
                // the caller gets no signal of failure.
                App.Logging.LogContext.GetLogger().Print.Error("因TDK库数据转换信息不匹配，请清空加载配置出错。", ex);
                return;
            }
        }



        #endregion
    }
}
