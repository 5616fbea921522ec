/*
 * Batch edits of senior article detail rows: putting one image path into chosen picture columns,
 * rewriting URLs with a condition template, and a full-table pass over the three URL columns
 * driven by a formatted mark value, plus a per-record word-edit helper. ImageEdit, TrackURL and
 * the public CheckPara each open one DBHelper transaction, read rows, and change a fresh model per
 * row through a helper (ImageEditFun, URLEditFun or a CheckPara overload). Only rows that helper
 * reports as changed are written, all with one shared timestamp. Each written row may get the
 * Update tag, runs the default tag command when IgnoreTagCheck is 0, and adds its group to a
 * TreeEditStatusFactory. The database transaction is committed before the tree status, and
 * cancellation or an exception rolls back instead, so groups are recorded only for writes that
 * were kept.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.DalInterface.EditorDB;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;
using Editor.Domain.EditorDB;
using System.Data.Common;
using Editor.Domain.Error;
using Editor.BLL.Factory;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorArticleDetail
    {
        /// <summary>
        /// 批量公共编辑
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool CommonFun(MSeniorArticleDetail a, WordCommonEditModel c)
        {
            // Applies the word-edit rule in c.CommonString to each column named in c.Coloums, in
            // list order, and returns true if at least one field received a new value. Names not
            // in the switch are ignored. A repeated name is edited again, starting from the value
            // already changed.
            var _Result = false;

            try
            {
                foreach (var col in c.Coloums)
                {
                    // Matching is by exact, case-sensitive column name, since a C# switch on
                    // strings compares ordinally.
                    switch (col)
                    {
                        #region 锚文本
                        case "Title":
                            // With IsSkipNull set, a null or empty field is left as it is. The
                            // continue here moves on to the next column name of the foreach, not
                            // just out of the switch.
                            if (c.IsSkipNull && string.IsNullOrEmpty(a.Title))
                            {
                                continue;
                            }
                            // The helper returns a Result flag and a NewValue. The field is
                            // overwritten, and the method reports a change, only when Result is
                            // true.
                            var _WordEditResult = WordEditHelper.WordEditCommon(a.Title, c.CommonString);
                            if (_WordEditResult.Result)
                            {
                                a.Title = _WordEditResult.NewValue;
                                _Result = true;
                            }
                            break;
                        #endregion
                        #region 描述
                        case "DescText":
                            if (c.IsSkipNull && string.IsNullOrEmpty(a.DescText))
                            {
                                continue;
                            }
                            var _WordEditResult1 = WordEditHelper.WordEditCommon(a.DescText, c.CommonString);
                            if (_WordEditResult1.Result)
                            {
                                a.DescText = _WordEditResult1.NewValue;
                                _Result = true;
                            }
                            break;
                        #endregion
                        #region 展现URL
                        case "ShowUrl":
                            if (c.IsSkipNull && string.IsNullOrEmpty(a.ShowUrl))
                            {
                                continue;
                            }
                            var _WordEditResult2 = WordEditHelper.WordEditCommon(a.ShowUrl, c.CommonString);
                            if (_WordEditResult2.Result)
                            {
                                a.ShowUrl = _WordEditResult2.NewValue;
                                _Result = true;
                            }
                            break;
                        #endregion
                        #region 目标URL
                        case "TargetUrl":
                            if (c.IsSkipNull && string.IsNullOrEmpty(a.TargetUrl))
                            {
                                continue;
                            }
                            // The URL columns (TargetUrl, Article1Url, Article2Url) go through
                            // WordEditCommonHttp. Titles, texts, pictures and ShowUrl use the
                            // plain WordEditCommon.
                            var _WordEditResult3 = WordEditHelper.WordEditCommonHttp(a.TargetUrl, c.CommonString);
                            if (_WordEditResult3.Result)
                            {
                                a.TargetUrl = _WordEditResult3.NewValue;
                                _Result = true;
                            }
                            break;
                        #endregion
                        #region 文章标题1
                        case "Article1Title":
                            if (c.IsSkipNull && string.IsNullOrEmpty(a.Article1Title))
                            {
                                continue;
                            }
                            var _WordEditResult4 = WordEditHelper.WordEditCommon(a.Article1Title, c.CommonString);
                            if (_WordEditResult4.Result)
                            {
                                a.Article1Title = _WordEditResult4.NewValue;
                                _Result = true;
                            }
                            break;
                        #endregion
                        #region 文章内容1
                        case "Article1Text":
                            if (c.IsSkipNull && string.IsNullOrEmpty(a.Article1Text))
                            {
                                continue;
                            }
                            var _WordEditResult5 = WordEditHelper.WordEditCommon(a.Article1Text, c.CommonString);
                            if (_WordEditResult5.Result)
                            {
                                a.Article1Text = _WordEditResult5.NewValue;
                                _Result = true;
                            }
                            break;
                        #endregion
                        #region 图片地址1
                        case "Article1Pic":
                            if (c.IsSkipNull && string.IsNullOrEmpty(a.Article1Pic))
                            {
                                continue;
                            }
                            var _WordEditResult6 = WordEditHelper.WordEditCommon(a.Article1Pic, c.CommonString);
                            if (_WordEditResult6.Result)
                            {
                                a.Article1Pic = _WordEditResult6.NewValue;
                                _Result = true;
                            }
                            break;
                        #endregion
                        #region 文章URL1
                        case "Article1Url":
                            if (c.IsSkipNull && string.IsNullOrEmpty(a.Article1Url))
                            {
                                continue;
                            }
                            var _WordEditResult7 = WordEditHelper.WordEditCommonHttp(a.Article1Url, c.CommonString);
                            if (_WordEditResult7.Result)
                            {
                                a.Article1Url = _WordEditResult7.NewValue;
                                _Result = true;
                            }
                            break;

                        #endregion
                        #region 文章标题2

                        case "Article2Title":
                            if (c.IsSkipNull && string.IsNullOrEmpty(a.Article2Title))
                            {
                                continue;
                            }
                            var _WordEditResult8 = WordEditHelper.WordEditCommon(a.Article2Title, c.CommonString);
                            if (_WordEditResult8.Result)
                            {
                                a.Article2Title = _WordEditResult8.NewValue;
                                _Result = true;
                            }
                            break;
                        #endregion
                        #region 文章内容2
                        case "Article2Text":
                            if (c.IsSkipNull && string.IsNullOrEmpty(a.Article2Text))
                            {
                                continue;
                            }
                            var _WordEditResult9 = WordEditHelper.WordEditCommon(a.Article2Text, c.CommonString);
                            if (_WordEditResult9.Result)
                            {
                                a.Article2Text = _WordEditResult9.NewValue;
                                _Result = true;
                            }
                            break;
                        #endregion
                        #region 图片地址2
                        case "Article2Pic":
                            if (c.IsSkipNull && string.IsNullOrEmpty(a.Article2Pic))
                            {
                                continue;
                            }
                            var _WordEditResult10 = WordEditHelper.WordEditCommon(a.Article2Pic, c.CommonString);
                            if (_WordEditResult10.Result)
                            {
                                a.Article2Pic = _WordEditResult10.NewValue;
                                _Result = true;
                            }
                            break;
                        #endregion
                        #region 文章URL2
                        case "Article2Url":
                            if (c.IsSkipNull && string.IsNullOrEmpty(a.Article2Url))
                            {
                                continue;
                            }
                            var _WordEditResult11 = WordEditHelper.WordEditCommonHttp(a.Article2Url, c.CommonString);
                            if (_WordEditResult11.Result)
                            {
                                a.Article2Url = _WordEditResult11.NewValue;
                                _Result = true;
                            }
                            break;
                            #endregion
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception from a helper is logged and swallowed. Fields edited before it keep
                // their new values on the model, and the method still returns whether any change
                // was made up to that point.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return _Result;
        }
        /// <summary>
        /// 统一编辑
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aSelectedUuid"></param>
        /// <param name="aData"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AdvEditResult ImageEdit(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, ImageEditModel aData)
        {
            // ImageEdit puts aData.ImagePath into the picture columns named in aData.Coloums for
            // the selected rows. It uses one transaction, opened here before the try, which the
            // catch can roll back and the finally releases.
            var _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            // Collects the groups touched by this run. Nothing is applied until its Commit, which
            // runs only after the database commit succeeds.
            var _TreeStatus = new TreeEditStatusFactory(aKey);
            var _EditResult = new AdvEditResult();
            try
            {
                // A task cancelled before it starts returns false with nothing written. The
                // finally block still releases the writer.
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }
                // The timestamp, tag and group columns are always written next to the edited
                // columns, so the Tag and LastUpdateTime set per row below reach the database.
                var _UpdateColumns = new List<string>() { "LastUpdateTime", "Tag", "GroupUUID" };
                // aData.Coloums is the same list that ImageEditFun reads, so the update covers the
                // columns that may have changed plus the three base ones.
                _UpdateColumns.AddRange(aData.Coloums);
                // One timestamp for the whole run: every row written by this call gets the same
                // LastUpdateTime.
                var _UpdateTime = DateTime.Now;//统一更新修改日期

                #region 并行化处理
                // These counters are shared by all batches. _TaskResult becomes false once a
                // progress check sees cancellation, which stops the remaining rows and batches.
                var _TaskTotalCount = aSelectedUuid.Count;
                var _TaskCurrentCount = 0;
                var _TaskResult = true;
                // Batches of UUIDs from SplitCollectionsByPer run one at a time, as all
                // of them share one connection and one transaction, so every batch's writes are
                // committed or rolled back together below.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), new ParallelOptions() { MaxDegreeOfParallelism = 1 }, (lstUuid) =>
                {
                    // A column added to _UpdateColumns needs to be read here too. Otherwise the
                    // update writes whatever the fresh model holds for that column by default.
                    var _SelectColumns = new SqlColumn[] {
                            new SqlColumn(){ColumnName="UUID",TableName=MSeniorArticleDetail.TableName},
                            new SqlColumn() { ColumnName = "GroupUUID", TableName = MSeniorArticleDetail.TableName },
                            new SqlColumn() { ColumnName = "LocalStatus", TableName = MSeniorArticleDetail.TableName },
                            new SqlColumn() { ColumnName = "Article1Title", TableName = MSeniorArticleDetail.TableName },
                            new SqlColumn() { ColumnName = "Article1Pic", TableName = MSeniorArticleDetail.TableName },
                            new SqlColumn() { ColumnName = "Article2Title", TableName = MSeniorArticleDetail.TableName },
                            new SqlColumn() { ColumnName = "Article2Pic", TableName = MSeniorArticleDetail.TableName },
                            new SqlColumn() { ColumnName = "Tag", TableName = MSeniorArticleDetail.TableName },
                        };
                    // Reads only this batch's rows through a UUID containment filter. The update
                    // and tag commands are built once per batch and reused for each row with new
                    // parameter values.
                    using (var cmdSelect = iObject.GetSelectCommand(_DBHelper.Conn, new List<SqlWhere>()
                        {
                            iObject.GetWhereContain(ESqlConnectionSign.And, "UUID", lstUuid)
                        }, null, null, _SelectColumns))
                    {
                        using (var cmdUpdate = iObject.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                        {
                            using (var cmdTag = iObject.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            {
                                using (var reader = iObject.ExecuteReader(cmdSelect))
                                {
                                    // A null reader means no rows are read, and this batch ends
                                    // without writes.
                                    if (reader != null)
                                    {
                                        while (reader.Read())
                                        {
                                            // An earlier row or batch already saw cancellation. A
                                            // return here ends only this batch's delegate, not
                                            // Parallel.ForEach itself.
                                            if (!_TaskResult)
                                            {
                                                return;
                                            }
                                            // Progress is reported only every
                                            // EditorConfig.PerRefreshCount rows. If the task was
                                            // cancelled, _TaskResult turns false and every batch
                                            // stops at its next row.
                                            if (++_TaskCurrentCount % EditorConfig.PerRefreshCount == 0)
                                            {
                                                // Every row read counts, whether or not it is later
                                                // skipped or unchanged. Example: with
                                                // PerRefreshCount 100 and 250 selected UUIDs,
                                                // progress is reported at rows 100 and 200 only, so
                                                // the final count is not reported from this loop.
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                                _TaskResult = !aComm.IsCancel;
                                                if (!_TaskResult)
                                                {
                                                    return;
                                                }
                                            }
                                            // Cancellation is still checked on every row between
                                            // progress reports. This return leaves _TaskResult
                                            // true, and the check after the loop catches the
                                            // cancel through aComm.IsCancel.
                                            if (aComm.IsCancel)
                                            {
                                                return;
                                            }
                                            // A fresh model per row: fields that were not read
                                            // stay at their defaults, and no value carries over
                                            // from the previous row.
                                            MSeniorArticleDetail m = new MSeniorArticleDetail();
                                            // Only the selected columns are filled; they hold what
                                            // the update writes back.
                                            ReaderToModel(reader, m, _SelectColumns);
                                            //复选框未被选中
                                            if (!aSelectedUuid.Contains(m.UUID))
                                            {
                                                // A row whose UUID is not in aSelectedUuid is passed
                                                // over with no write.
                                                continue;
                                            }
                                            // Only rows whose picture value actually changes are
                                            // validated and written. Rows already holding
                                            // ImagePath cause no update.
                                            if (ImageEditFun(m, aData)) //编辑替换操作成功的存入
                                            {
                                                // 系统验证
                                                var _SysErrorResults = ToValid(aKey, m);
                                                // ToValid's results are turned into column-name and
                                                // error-code pairs. The write below goes ahead
                                                // whether or not any errors were found.
                                                List<LocalStatusModel> lstLocalStatusModel = null;
                                                if (_SysErrorResults != null && _SysErrorResults.Count > 0)
                                                {
                                                    lstLocalStatusModel = new List<LocalStatusModel>();
                                                    foreach (ValidResult _ValidResult in _SysErrorResults)
                                                    {
                                                        var item = new LocalStatusModel();
                                                        item.ColumnName = _ValidResult.ColumnName;
                                                        item.ErrorCode = _ValidResult.ErrorCode;
                                                        lstLocalStatusModel.Add(item);
                                                    }
                                                }
                                                // An existing tag is kept. Only untagged rows get
                                                // the Update tag, so a tag set by another step is
                                                // never overwritten.
                                                if (m.Tag == ETagType.Default)
                                                {
                                                    m.Tag = ETagType.Update;
                                                }
                                                // LastUpdateTime is set on the model before binding,
                                                // because the column list passed to SetParameter
                                                // includes it.
                                                m.LastUpdateTime = _UpdateTime;
                                                // The UUID parameter selects the row. The second
                                                // call binds the model's values for every update
                                                // column, replacing the previous row's values on the
                                                // reused command.
                                                iObject.SetParameter(cmdUpdate, "UUID", m.UUID);
                                                iObject.SetParameter(cmdUpdate, m, _UpdateColumns.ToArray());
                                                iObject.ExecuteNonQuery(cmdUpdate);
                                                // With IgnoreTagCheck at 0, the default tag command
                                                // also runs for this row. Any other value skips it.
                                                if (EditorConfig.IgnoreTagCheck == 0)
                                                {
                                                    iObject.SetParameter(cmdTag, "UUID", m.UUID);
                                                    iObject.ExecuteNonQuery(cmdTag);
                                                }
                                                // Records the row's group for the tree status. The
                                                // entry only takes effect through _TreeStatus.Commit
                                                // after the database commit.
                                                _TreeStatus.Add(EDataType.SeniorArticleDetail, m.GroupUUID);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                });
                // After all batches, a cancel seen either way discards every write of this run, so
                // a cancelled edit leaves no rows partly changed.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }
                #endregion
                // Database first, then tree status. If the database commit throws, the catch rolls
                // back and the tree status is never committed.
                _DBHelper.Commit();
                _TreeStatus.Commit();
                _EditResult.Result = true;
                return _EditResult;
            }
            catch (Exception ex)
            {
                // Any exception rolls back the whole run and returns false. This includes one
                // raised inside a batch delegate, which Parallel.ForEach rethrows as an
                // AggregateException.
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                // Runs on every path, including the early cancel return, so the DBHelper's writer
                // is released.
                _DBHelper.ReleaseWriter();
            }
        }
        /// <summary>
        /// 图片修改处理
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ImageEditFun(MSeniorArticleDetail aSource, ImageEditModel aModel)
        {
            // ImageEditFun puts aModel.ImagePath into each picture column named in aModel.Coloums
            // and returns true only if at least one value differed. Example: with Coloums
            // {Article1Pic, Article2Pic}, Article1Pic already equal to ImagePath and Article2Pic
            // different, it returns true with one field changed. Other names are ignored.
            var _Result = false;//是否有修改

            try
            {
                foreach (var col in aModel.Coloums)
                {
                    switch (col)
                    {
                        #region 文章图片1
                        case "Article1Pic":
                            // The comparison is ordinal and case-sensitive, so a value that
                            // differs only in letter case is still replaced.
                            if (aSource.Article1Pic != aModel.ImagePath)
                            {
                                aSource.Article1Pic = aModel.ImagePath;
                                _Result = true;
                            }
                            break;
                        #endregion
                        #region 文章图片2
                        case "Article2Pic":
                            if (aSource.Article2Pic != aModel.ImagePath)
                            {
                                aSource.Article2Pic = aModel.ImagePath;
                                _Result = true;
                            }
                            break;
                            #endregion
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure is logged, and the changes made so far stay on the model.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return _Result;
        }
        /// <summary>
        /// 统一编辑
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="UUIDs"></param>
        /// <param name="aTemplate"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AdvEditResult TrackURL(TaskCommand aComm, DBKey aKey, List<long> UUIDs, MConditionTemplate aTemplate)
        {
            // TrackURL rewrites the URL columns listed in the template's URLModel for the rows in
            // UUIDs. It uses the same transaction, batching, progress, cancel and commit order as
            // ImageEdit.
            var _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            var _TreeStatus = new TreeEditStatusFactory(aKey);
            var _EditResult = new AdvEditResult();
            try
            {
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }
                var _UpdateColumns = new List<string>() { "LastUpdateTime", "Tag", "GroupUUID" };
                // A null column list leaves only the three base columns. URLEditFun then throws on
                // that null list for each row, logs the error and returns false, so no row is
                // written.
                if (aTemplate.URLModel.Coloums != null)
                {
                    _UpdateColumns.AddRange(aTemplate.URLModel.Coloums);
                }
                var _UpdateTime = DateTime.Now;//统一更新修改日期
                #region 并行化处理
                // The number of UUIDs passed in is the total shown in progress reports.
                var _TaskTotalCount = UUIDs.Count;
                var _TaskCurrentCount = 0;
                var _TaskResult = true;
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(UUIDs, EditorConfig.TaskCount), new ParallelOptions() { MaxDegreeOfParallelism = 1 }, (lstUuid) =>
                {
                    // Unlike ImageEdit, no column list is passed here, and ReaderToModel below is
                    // also called without one.
                    using (var cmdSelect = iObject.GetSelectCommand(_DBHelper.Conn, new List<SqlWhere>()
                        {
                            iObject.GetWhereContain(ESqlConnectionSign.And, "UUID", lstUuid)
                        }, null, null))
                    {
                        using (var cmdUpdate = iObject.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                        {
                            using (var cmdTag = iObject.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            {
                                using (var reader = iObject.ExecuteReader(cmdSelect))
                                {
                                    if (reader != null)
                                    {
                                        while (reader.Read())
                                        {
                                            if (!_TaskResult)
                                            {
                                                return;
                                            }
                                            // Example: with PerRefreshCount 50 and 120 UUIDs,
                                            // progress is reported at 50 and 100. Rows left
                                            // unchanged by URLEditFun count too.
                                            if (++_TaskCurrentCount % EditorConfig.PerRefreshCount == 0)
                                            {
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                                _TaskResult = !aComm.IsCancel;
                                                if (!_TaskResult)
                                                {
                                                    return;
                                                }
                                            }
                                            if (aComm.IsCancel)
                                            {
                                                return;
                                            }
                                            MSeniorArticleDetail m = new MSeniorArticleDetail();
                                            ReaderToModel(reader, m);
                                            // There is no check against the UUID list here: every
                                            // row the batch filter returns is passed to
                                            // URLEditFun.
                                            if (URLEditFun(m, aTemplate)) //编辑替换操作成功的存入
                                            {
                                                // 系统验证
                                                var _SysErrorResults = ToValid(aKey, m);
                                                List<LocalStatusModel> lstLocalStatusModel = null;
                                                if (_SysErrorResults != null && _SysErrorResults.Count > 0)
                                                {
                                                    lstLocalStatusModel = new List<LocalStatusModel>();
                                                    foreach (ValidResult _ValidResult in _SysErrorResults)
                                                    {
                                                        var item = new LocalStatusModel();
                                                        item.ColumnName = _ValidResult.ColumnName;
                                                        item.ErrorCode = _ValidResult.ErrorCode;
                                                        lstLocalStatusModel.Add(item);
                                                    }
                                                }
                                                // Untagged rows get the Update tag. Rows that
                                                // already have a tag keep it.
                                                if (m.Tag == ETagType.Default)
                                                {
                                                    m.Tag = ETagType.Update;
                                                }
                                                m.LastUpdateTime = _UpdateTime;
                                                iObject.SetParameter(cmdUpdate, "UUID", m.UUID);
                                                iObject.SetParameter(cmdUpdate, m, _UpdateColumns.ToArray());
                                                iObject.ExecuteNonQuery(cmdUpdate);
                                                if (EditorConfig.IgnoreTagCheck == 0)
                                                {
                                                    iObject.SetParameter(cmdTag, "UUID", m.UUID);
                                                    iObject.ExecuteNonQuery(cmdTag);
                                                }
                                                _TreeStatus.Add(EDataType.SeniorArticleDetail, m.GroupUUID);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                });
                // Same rule as ImageEdit: a cancel seen by a progress check or on any row rolls
                // back all writes of the run.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }
                #endregion
                _DBHelper.Commit();
                _TreeStatus.Commit();
                _EditResult.Result = true;
                return _EditResult;
            }
            catch (Exception ex)
            {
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
        /// 轨迹URL编辑替换
        /// </summary>
        /// <param name="aSource"></param>
        /// <param name="aModel"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool URLEditFun(MSeniorArticleDetail aSource, MConditionTemplate aModel)
        {
            // URLEditFun hands each listed URL field, together with the whole template, to
            // URLEditHelper.URLEditHttp and stores NewValue only when Result is true. It returns
            // true if any field changed. Unlike CommonFun there is no skip for empty values, so
            // null or empty URLs reach the helper too. Names other than the three URL columns are
            // ignored.
            var _Result = false;//是否有修改

            try
            {
                foreach (var col in aModel.URLModel.Coloums)
                {
                    switch (col)
                    {
                        #region 目标URL
                        case "TargetUrl":
                            var _TrakResult1 = URLEditHelper.URLEditHttp(aSource.TargetUrl, aModel);
                            if (_TrakResult1.Result)
                            {
                                aSource.TargetUrl = _TrakResult1.NewValue;
                                _Result = true;
                            }
                            break;
                        #endregion
                        #region 文章URL1
                        case "Article1Url":
                            var _TrakResult2 = URLEditHelper.URLEditHttp(aSource.Article1Url, aModel);
                            if (_TrakResult2.Result)
                            {
                                aSource.Article1Url = _TrakResult2.NewValue;
                                _Result = true;
                            }
                            break;
                        #endregion
                        #region 文章URL2
                        case "Article2Url":
                            var _TrakResult3 = URLEditHelper.URLEditHttp(aSource.Article2Url, aModel);
                            if (_TrakResult3.Result)
                            {
                                aSource.Article2Url = _TrakResult3.NewValue;
                                _Result = true;
                            }
                            break;
                            #endregion
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged and swallowed. A null Coloums list or a helper failure ends up here, and
                // the method returns whatever change flag it had reached.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return _Result;
        }
        /// <summary>
        /// CheckPara scans every row of the table and passes each one to a CheckPara overload, with
        /// a mark value built from aKey.Key and the three URL column names. Rows the overload
        /// reports as changed are written back, all in one transaction, and nothing is returned to
        /// the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckPara(DBKey aKey, TaskCommand aComm, int aCurrentCount)
        {
            var _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            var _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                // An early cancel return still passes through the finally block, which releases
                // the writer and reports aCurrentCount as progress.
                if (aComm.IsCancel) return;

                #region 查询参数
                var SelectColumns = new SqlColumn[] {
                    new SqlColumn(){ColumnName="UUID",TableName=MSeniorArticleDetail.TableName},
                    new SqlColumn(){ColumnName="LastUpdateTime",TableName=MSeniorArticleDetail.TableName},
                    new SqlColumn(){ColumnName="GroupUUID",TableName=MSeniorArticleDetail.TableName},
                    new SqlColumn(){ColumnName="TargetUrl",TableName=MSeniorArticleDetail.TableName},
                    new SqlColumn(){ColumnName="Article1Url",TableName=MSeniorArticleDetail.TableName},
                    new SqlColumn(){ColumnName="Article2Url",TableName=MSeniorArticleDetail.TableName},
                    new SqlColumn(){ColumnName="Tag",TableName=MSeniorArticleDetail.TableName},
                };
                #endregion
                // For a changed row, all three URL columns are written together with the
                // timestamp, tag and group, whichever of them the overload changed.
                var UpdateColumns = new string[] { "TargetUrl", "Article1Url", "Article2Url", "LastUpdateTime", "Tag", "GroupUUID" };
                var lstParameter = new List<string>() { "TargetUrl", "Article1Url", "Article2Url" };
                var _UpdateTime = DateTime.Now;//统一更新修改日期
                // The mark value is the configured format string, filled with aKey.Key as its
                // first argument.
                var _MarkValue = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key);
                var _IsBreak = true;

                if (aComm.IsCancel) return;
                // No where clause is given: the select covers the whole table, with no batching
                // and no progress reports inside the loop.
                using (DbCommand command = iObject.GetSelectCommand(_DBHelper.Conn, null, null, null, SelectColumns))
                {
                    using (DbCommand updateCommand = iObject.GetUpdateCommand(_DBHelper.Conn, 0, UpdateColumns))
                    {
                        using (var cmdTag = iObject.GetDefaultTagCommand(_DBHelper.Conn, 0))
                        {
                            using (DbDataReader reader = iObject.ExecuteReader(command))
                            {
                                if (reader != null)
                                {
                                    while (reader.Read())
                                    {
                                        if (!_IsBreak) return;
                                        // Cancellation is checked on every row. A cancel here
                                        // leaves the loop, and the check after it rolls back.
                                        if (aComm.IsCancel) return;
                                        var item = new MSeniorArticleDetail();
                                        ReaderToModel(reader, item, SelectColumns);
                                        // The overload receives the model, the mark value and the
                                        // column names to check. Only a true result leads to
                                        // validation and a write.
                                        var _AssignResult = CheckPara(item, _MarkValue, lstParameter);
                                        if (_AssignResult)
                                        {
                                            // 系统验证
                                            var _SysErrorResults = ToValid(aKey, item);
                                            List<LocalStatusModel> lstLocalStatusModel = null;
                                            if (_SysErrorResults != null && _SysErrorResults.Count > 0)
                                            {
                                                lstLocalStatusModel = new List<LocalStatusModel>();
                                                foreach (ValidResult _ValidResult in _SysErrorResults)
                                                {
                                                    var _LocalStatus = new LocalStatusModel();
                                                    _LocalStatus.ColumnName = _ValidResult.ColumnName;
                                                    _LocalStatus.ErrorCode = _ValidResult.ErrorCode;
                                                    lstLocalStatusModel.Add(_LocalStatus);
                                                }
                                            }
                                            // Rows changed by the parameter check get the Update
                                            // tag, unless they are already tagged.
                                            if (item.Tag == ETagType.Default)
                                            {
                                                item.Tag = ETagType.Update;
                                            }
                                            item.LastUpdateTime = _UpdateTime;
                                            iObject.SetParameter(updateCommand, "UUID", item.UUID);
                                            // The reused update command gets this row's UUID and
                                            // its values for all six columns before it runs.
                                            iObject.SetParameter(updateCommand, item, UpdateColumns);
                                            iObject.ExecuteNonQuery(updateCommand);
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                iObject.SetParameter(cmdTag, "UUID", item.UUID);
                                                iObject.ExecuteNonQuery(cmdTag);
                                            }
                                            _TreeStatus.Add(EDataType.SeniorArticleDetail, item.GroupUUID);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // A cancel rolls back every update of this scan. Otherwise the database commits
                // first and the tree status after it.
                if (aComm.IsCancel || !_IsBreak)
                {
                    _DBHelper.Rollback();
                    return;
                }
                _DBHelper.Commit();
                _TreeStatus.Commit();
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                // Failures are logged with a label and not rethrown. The caller sees them only as
                // missing changes.
                App.Logging.LogContext.GetLogger().Print.Error("检查基础参数:", ex);
            }
            finally
            {
                _DBHelper.ReleaseWriter();

                // Reported on every exit (success, cancel or error) with the caller's count and
                // the command's maximum, so the given position is shown even when the check ends
                // early.
                aComm.ReportValue(aCurrentCount, aComm.MaxValue);
            }
        }
    }
}
